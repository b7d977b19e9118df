/*
 * Entity for a user account keyed by username, whose posts collection is created empty in the
 * constructor rather than left null.
 */
namespace CarGallery {
    using System.Collections.Generic;
    
    public partial class tbl_user {
        public tbl_user()
        {
            this.tbl_posts = new HashSet<tbl_posts>();
        }
    
        public string username { get; set; }
        public string password { get; set; }
        public string name { get; set; }
    
        public virtual ICollection<tbl_posts> tbl_posts { get; set; }
    }
}
