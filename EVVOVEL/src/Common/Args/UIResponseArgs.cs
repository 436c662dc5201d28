using EVVOVEL.Common.Model;
using EVVOVELCore;
using System;
using System.Collections.Generic;
using Obmedor.Core.WebService;

namespace EVVOVEL.Common.Args
{
    /// <summary>
    /// ResponseArgs class used to get the response from the BWS requests and the same response given to the corresponding UI
    /// </summary>
    public class UIResponseArgs : EventArgs
    {
        /// <summary>
        /// Each constructor fills only its own fields (a point also fills itemModel). Readers must
        /// check the field that matches the event they receive.
        /// </summary>
        public AlarmContainerModel AlarmContainer;
        public int AlarmCount { get; set; } 
        public List<BaseModel> ContainerItems { get; private set; }
        public string ContainerItemId { get; set; }

        /// <summary>
        /// Used to bind the list values with the adapter
        /// </summary>
        public List<ItemModel> Items { get; set;}

        public bool IsItemPresent { get; set; }

        /// <summary>
        /// Point or ItemModel model
        /// </summary>
        public PointModel pointModel { get;set; }

        /// <summary>
        /// Model
        /// </summary>
        public ItemModel itemModel { get; set; }

        /// <summary>
        /// used to synchronize the data operations on the different tasks
        /// </summary>
        public string SuccessState { get; set; }

        /// <summary>
        /// Response status of the BWS Request
        /// </summary>
        public ResponseCode Status { get; set; }

		/// <summary>
		/// Response result of the cookie validitity
		/// </summary>
		public BWSResult Result = new BWSResult();

        /// <summary>
        /// Result.IsSuccess is not set here, nor in the ResponseCode, AlarmContainerModel or string
        /// constructors.
        /// </summary>
        public UIResponseArgs(int alarmCount)
        {
            AlarmCount = alarmCount;
        }

        public UIResponseArgs(ResponseCode code)
        {
            Status = code;
        }

        /// <summary>
        /// ResponseArgs constructor with a successful result and no items
        /// </summary>
        public UIResponseArgs()
        {
            // ContainerItems is set to null explicitly, so "no items" is reported as null, not as
            // an empty list.
            Result.IsSuccess = true;
            ContainerItems = null;
        }

        /// <summary>
        /// ResponseArgs constructor with alarm's container as param
        /// </summary>
        public UIResponseArgs(AlarmContainerModel container)
        {
            AlarmContainer = container;
        }

        /// <summary>
        /// ResponseArgs constructor with list of items as param
        /// </summary>
        /// <param name="containerItems"></param>
        public UIResponseArgs(List<BaseModel> containerItems)
        {
            Result.IsSuccess = true;
            ContainerItems = containerItems;
            IsItemPresent = containerItems != null;
        }
        
        /// <summary>
        /// ResponseArgs constructor with point model as param
        /// </summary>
        /// <param name="model"></param>
        public UIResponseArgs(PointModel model)
        {
            Result.IsSuccess = true;
            pointModel = model;
            itemModel = model;
        }

        /// <summary>
        /// ResponseArgs constructor with item model as param
        /// </summary>
        /// <param name="itemModel"></param>
        public UIResponseArgs(ItemModel itemModel)
        {
            Result.IsSuccess = true;
            this.itemModel = itemModel;
        }

        /// <summary>
        /// ResponseArgs constructor with list of items as param
        /// </summary>
        /// <param name="items"></param>
        public UIResponseArgs(List<ItemModel> items)
        {
            Result.IsSuccess = true;
            Items = items;
        }

        /// <summary>
        /// ResponseArgs constructor with list of items, bool and string as param
        /// </summary>
        /// <param name="containerItems"></param>
        /// <param name="isItemPresent"></param>
        /// <param name="containerId"></param>
        public UIResponseArgs(List<BaseModel> containerItems, bool isItemPresent, string containerId)
        {
            Result.IsSuccess = true;
            ContainerItems = containerItems;
            ContainerItemId = containerId;
            IsItemPresent = isItemPresent;
        }

        /// <summary>
        /// ResponseArgs constructor with list of items and bool as param
        /// </summary>
        /// <param name="containerItems"></param>
        /// <param name="isItemPresent"></param>
        public UIResponseArgs(List<BaseModel> containerItems, bool isItemPresent)
        {
            Result.IsSuccess = true;
            ContainerItems = containerItems;
            IsItemPresent = isItemPresent;
        }

        /// <summary>
        /// ResponseArgs constructor with list of items, bool and ResponseCode as param
        /// </summary>
        /// <param name="containerItems"></param>
        /// <param name="isItemPresent"></param>
        /// <param name="code"></param>
        public UIResponseArgs(List<BaseModel> containerItems, bool isItemPresent, ResponseCode code)
        {
            Result.IsSuccess = true;
            ContainerItems = containerItems;
            IsItemPresent = isItemPresent;
            Status = code;
        }

        /// <summary>
        /// ResponseArgs constructor with string variable as param
        /// </summary>
        /// <param name="successState"></param>
        public UIResponseArgs(string successState)
        {
            SuccessState = successState;
        }
    }
}
