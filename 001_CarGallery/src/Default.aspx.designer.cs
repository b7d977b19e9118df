namespace CarGallery {
    
    public partial class Default {
        
        protected global::System.Web.UI.WebControls.Repeater Repeater1;
    }
}
