namespace CarGallery {
    
    public partial class ViewSinglePost {
        
        protected global::System.Web.UI.WebControls.Image image;
        
        protected global::System.Web.UI.WebControls.Label lblTitle;
        
        protected global::System.Web.UI.WebControls.Label lbldescription;
        
        protected global::System.Web.UI.WebControls.Label lblPostCreator;
        
        protected global::System.Web.UI.WebControls.Label lblDateTime;
        
        protected global::System.Web.UI.WebControls.Label lblvisits;
        
        protected global::System.Web.UI.WebControls.LinkButton lbtnViewFull;
        
        protected global::System.Web.UI.WebControls.TextBox txtName;
        
        protected global::System.Web.UI.WebControls.TextBox txtEmail;
        
        protected global::System.Web.UI.WebControls.TextBox txtMessage;
        
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        
        protected global::System.Web.UI.WebControls.Label lblMessage;
        
        protected global::System.Web.UI.WebControls.GridView gridView1;
    }
}
