namespace ZALRIREN.Framework.FCClientInfrastructure.Utility.Request
{
    /// <summary>
    /// A paged request: page size and page number.
    /// </summary>
    public class RequestExp<TPageSize, TPageNo>
    {
        /// <summary>
        /// Both values are fixed at construction; the type parameters let each request choose the
        /// field types, int or string for instance.
        /// </summary>
        public RequestExp(TPageSize pageSize, TPageNo pageNo)
        {
            PageSize = pageSize;
            PageNo = pageNo;
        }

        public TPageSize PageSize { get; }

        public TPageNo PageNo { get; }
    }
}
