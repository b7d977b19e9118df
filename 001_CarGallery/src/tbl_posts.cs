/*
 * Entity for one gallery post with author username, text, image file name, visit count, time and
 * two boolean flags, plus virtual navigation properties to its author and its comments.
 */
namespace CarGallery {
    using System;
    using System.Collections.Generic;
    
    public partial class tbl_posts {
        public tbl_posts()
        {
            // Starts with an empty set, so comments can be added without a null check.
            this.tbl_comments = new HashSet<tbl_comments>();
        }
    
        public string id { get; set; }
        public string username { get; set; }
        public string title { get; set; }
        public string description { get; set; }
        public string img { get; set; }
        public long visits { get; set; }
        public System.DateTime datetime { get; set; }
        public bool slide { get; set; }
        public bool comment { get; set; }
    
        public virtual ICollection<tbl_comments> tbl_comments { get; set; }
        public virtual tbl_user tbl_user { get; set; }
    }
}
