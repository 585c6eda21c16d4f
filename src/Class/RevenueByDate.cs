namespace DashBoard.Class
{
    /// <summary>
    /// Item of frmHome.GrossRevenueList; it has no members.
    /// </summary>
    public class RevenueByDate
    {
    }
}
