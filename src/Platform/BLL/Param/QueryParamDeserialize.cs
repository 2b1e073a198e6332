/*
 * Holds a raw query string that is fixed at construction.
 */
namespace IS.GTNExpert.Platform.BLL.Param
{
    public class QueryParamDeserialize
    {
        public QueryParamDeserialize(string query)
        {
            Query = query;
        }

        public string Query { get; private set; }
    }
}
