/*
 * Entity for one comment, tied to its post by post_id and the tbl_posts navigation property, with
 * author details, text, time, sender IP and a string confirmed marker.
 */
namespace CarGallery {
    using System;
    
    public partial class tbl_comments {
        public string id { get; set; }
        public string post_id { get; set; }
        public string name { get; set; }
        public string email { get; set; }
        public string description { get; set; }
        public System.DateTime datetime { get; set; }
        public string ip { get; set; }
        public string confirmed { get; set; }
    
        public virtual tbl_posts tbl_posts { get; set; }
    }
}
