/*
 * Names the five statement kinds the SQLite helpers can build and run.
 */
namespace Obmedor.Core.Data
{
    public enum QueryType
    {
        Create = 0,
        Insert = 1,
        Update = 2,
        Delete = 3,
        Drop = 4
    }
}
