using System;
using System.Linq;
using Obmedor.Core.WebService;

namespace EVVOVEL.Common.Args
{
    /// <summary>
    /// Carries a raw response from BWS together with its status code.
    /// </summary>
    public class BWSEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets status code
        /// </summary>
        public ResponseCode StatusCode
        {
            get;
            set;
        }

        /// <summary>
        /// Response from BWS
        /// </summary>
        public string BWSResponse
        {
            get;
            set;
        }
    }
}
