namespace FreezeHeaderGridview
{
    public partial class _Default
    {
        protected global::System.Web.UI.WebControls.GridView GridView1;

        protected global::System.Web.UI.WebControls.GridView dgvSample;
    }
}
