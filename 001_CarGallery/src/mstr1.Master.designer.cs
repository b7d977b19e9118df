namespace CarGallery {
    
    public partial class mstr1 {
        
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        
        protected global::System.Web.UI.WebControls.LinkButton lbtnLogin;
        
        protected global::System.Web.UI.WebControls.LinkButton lbtnAdmin;
        
        protected global::System.Web.UI.WebControls.LinkButton lbtnLogout;
        
        protected global::System.Web.UI.WebControls.ContentPlaceHolder cphMain;
    }
}
