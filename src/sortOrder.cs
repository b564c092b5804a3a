namespace Intermec.Application.SmartSystems.EventViewer
{
    /// <summary>
    /// The SQL sort direction of frmMain's queries: 1 is descending and 0 ascending. A new one is
    /// 0, and ++ switches between the two.
    /// </summary>
    public class sortOrder
    {
        private int order;

        public int setOrder
        {
            set { order = value; }
        }

        public string theOrder
        {
            get { return order == 1 ? "DESC" : "ASC"; }
        }

        public static sortOrder operator ++(sortOrder current)
        {
            sortOrder next = new sortOrder();
            next.order = current.order == 1 ? 0 : 1;
            return next;
        }
    }
}
