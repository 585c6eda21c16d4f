namespace DashBoard
{
    partial class frmParametros
    {
    }
}
