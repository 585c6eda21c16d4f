namespace DashBoard.Class
{
    /// <summary>
    /// Item of frmHome.GrossRevenueList; the code only names the type.
    /// </summary>
    public class RevenueByDate
    {
    }
}
