/*
 * Data access for an image-post site with comments and user logins, built on one Entity Framework
 * context created per repository instance and shared by every method. Reads are shaped into
 * DataTables, mostly of preformatted strings with image paths for on/off icons, ready for binding
 * to web controls. Writes go either through tracked Add plus SaveChanges or through SQL commands
 * whose {0} placeholders are sent as parameters. Deleting a post moves its image files under the
 * site root before the database rows are removed. A comment's confirmed column holds an empty
 * string while unconfirmed and the confirming user's id once confirmed, and passwords are passed
 * through Crypto.Encrypt before being stored or compared.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

namespace CarGallery
{
    public class DatabaseRepository
    {
        /// <summary>
        /// Created once in the constructor and reused by all methods, so entities read by one call
        /// stay tracked in this context for later calls on the same instance.
        /// </summary>
        private CarGallery01Entities entities;

        public DatabaseRepository()
        {
            entities = new CarGallery01Entities();
        }

        #region tbl_posts

        /// <summary>
        /// Lists posts newest first for the management grid: filter 0 is all posts, 1 and 2 are
        /// slide on and off, 3 and 4 are comments allowed and not. Any other value leaves posts
        /// null, so the loop below throws.
        /// </summary>
        public DataTable postsManage(byte filter)
        {
            List<tbl_posts> posts = null;

            switch (filter)
            {
                case 0:
                    // Case 0 loads every row and sorts in memory, while the other cases filter and
                    // sort in the database query.
                    posts = entities.tbl_posts.AsEnumerable().OrderByDescending(tbl_posts => tbl_posts.datetime).ToList();
                    break;
                case 1:
                    posts = entities.tbl_posts.Where(tbl_posts => tbl_posts.slide == true).OrderByDescending(tbl_posts => tbl_posts.datetime).ToList();
                    break;
                case 2:
                    posts = entities.tbl_posts.Where(tbl_posts => tbl_posts.slide == false).OrderByDescending(tbl_posts => tbl_posts.datetime).ToList();
                    break;
                case 3:
                    posts = entities.tbl_posts.Where(tbl_posts => tbl_posts.comment == true).OrderByDescending(tbl_posts => tbl_posts.datetime).ToList();
                    break;
                case 4:
                    posts = entities.tbl_posts.Where(tbl_posts => tbl_posts.comment == false).OrderByDescending(tbl_posts => tbl_posts.datetime).ToList();
                    break;
            }



            DataTable dtPosts = new DataTable();
            dtPosts.Columns.Add("no", typeof(string));
            dtPosts.Columns.Add("id", typeof(string));
            dtPosts.Columns.Add("thumb", typeof(string));
            dtPosts.Columns.Add("title", typeof(string));
            dtPosts.Columns.Add("visits", typeof(string));
            dtPosts.Columns.Add("datetime", typeof(string));
            dtPosts.Columns.Add("slide", typeof(string));
            dtPosts.Columns.Add("comment", typeof(string));
            dtPosts.Columns.Add("comments", typeof(string));


            string count="";

            // Each row's no is a 1-based position in the sorted list, not a database id.
            for (int i = 0; i < posts.Count; i++)
            {
                string post_id = posts[i].id;
                string slide;
                if (posts[i].slide == true)
                    slide = "img/btn_checked.png";
                else
                    slide = "img/btn_checkednot.png";

                string comment;
                if (posts[i].comment == true)
                    comment = "img/btn_checked.png";
                else
                    comment = "img/btn_checkednot.png";


                // Runs one count query per post; the number is padded with two spaces on each
                // side, so a post with 3 comments gives "  3  ".
                count = "  "+entities.tbl_comments.Count(tbl_comments => tbl_comments.post_id == post_id) + "  ";

                // The date and time parts are joined with " - " using the server culture's short
                // formats, and the thumb path is built from the post's img under /thumbs/.
                dtPosts.Rows.Add(new object[] { (i + 1).ToString(), posts[i].id, "/thumbs/" + posts[i].img, posts[i].title, posts[i].visits, posts[i].datetime.ToShortDateString() + " - " + posts[i].datetime.ToShortTimeString(), slide, comment,count });
            }

            return dtPosts;
        }


        public void postsSlideAllow(string post_id)
        {
            // Toggles the flag: reads the current value, then writes its opposite. Single throws
            // if the id matches no post or more than one.
            bool result = entities.tbl_posts.Single(tbl_posts => tbl_posts.id == post_id).slide;

            if (result == true)
                entities.Database.ExecuteSqlCommand("UPDATE tbl_posts SET slide = 0 WHERE id = {0}", post_id);
            else
                entities.Database.ExecuteSqlCommand("UPDATE tbl_posts SET slide = 1 WHERE id = {0}", post_id);

        }

        public void postsCommentAllow(string post_id)
        {
            bool result = entities.tbl_posts.Single(tbl_posts => tbl_posts.id == post_id).comment;

            if (result == true)
                entities.Database.ExecuteSqlCommand("UPDATE tbl_posts SET comment = 0 WHERE id = {0}", post_id);
            else
                entities.Database.ExecuteSqlCommand("UPDATE tbl_posts SET comment = 1 WHERE id = {0}", post_id);

            
        }

        /// <summary>
        /// Sets the flag to the given value directly, without reading the post first.
        /// </summary>
        public void postsSlideAllow(string post_id,bool isAllow)
        {
            if (isAllow == true)
                entities.Database.ExecuteSqlCommand("UPDATE tbl_posts SET slide = 1 WHERE id = {0}", post_id);
            else
                entities.Database.ExecuteSqlCommand("UPDATE tbl_posts SET slide = 0 WHERE id = {0}", post_id);
        }

        public void postsCommentAllow(string post_id, bool isAllow)
        {
            if (isAllow == true)
                entities.Database.ExecuteSqlCommand("UPDATE tbl_posts SET comment = 1 WHERE id = {0}", post_id);
            else
                entities.Database.ExecuteSqlCommand("UPDATE tbl_posts SET comment = 0 WHERE id = {0}", post_id);
        }

        /// <summary>
        /// Removes a post and, unless its image is used by another post, its photo, slide and
        /// thumbnail files, so that either the files and the row all go or the row stays.
        /// </summary>
        public void postsDelete(string post_id)
        {
            // Column 3 of the single-post table is img, and postGetSingle throws if the post does
            // not exist.
            string img = postGetSingle(post_id).Rows[0][3].ToString();

            // A shared image keeps its files; only this post's rows are deleted.
            if (postsImgShared(img))
            {
                postDelete(post_id);
                return;
            }

            bool slide = false;
            bool thumb = false;
            bool photo = false;

            try
            {
                // Each file is first moved into an archived subfolder; a missing source file or an
                // existing archived copy makes File.Move throw, leaving that flag false.
                System.IO.File.Move(HttpContext.Current.Server.MapPath("/") + "photos/" + img, HttpContext.Current.Server.MapPath("/") + "photos/archived/" + img);
                photo = true;
            }
            catch
            {
                //ignore
            }

            try
            {
                System.IO.File.Move(HttpContext.Current.Server.MapPath("/") + "slides/" + img, HttpContext.Current.Server.MapPath("/") + "slides/archived/" + img);
                slide = true;
            }
            catch
            {
                //ignore
            }

            try
            {
                System.IO.File.Move(HttpContext.Current.Server.MapPath("/") + "thumbs/" + img, HttpContext.Current.Server.MapPath("/") + "thumbs/archived/" + img);
                thumb = true;
            }
            catch
            {
                //ignore
            }

            // Only when all three moves succeeded are the archived copies deleted and the rows
            // removed. A post whose image has no file under slides/ fails here, so it is restored
            // and not deleted.
            if (slide == true && photo==true && thumb==true)
            {
                System.IO.File.Delete(HttpContext.Current.Server.MapPath("/") + "photos/archived/" + img);
                System.IO.File.Delete(HttpContext.Current.Server.MapPath("/") + "slides/archived/" + img);
                System.IO.File.Delete(HttpContext.Current.Server.MapPath("/") + "thumbs/archived/" + img);

                postDelete(post_id);
            }
            else
            {
                // Rollback: each file is moved back independently, and moves that fail because the
                // file was never archived are ignored.
                try
                {
                    System.IO.File.Move(HttpContext.Current.Server.MapPath("/") + "photos/archived/" + img, HttpContext.Current.Server.MapPath("/") + "photos/" + img);
                }
                catch
                {
                    //ignore
                }

                try
                {
                    System.IO.File.Move(HttpContext.Current.Server.MapPath("/") + "slides/archived/" + img, HttpContext.Current.Server.MapPath("/") + "slides/" + img);
                }
                catch
                {
                    //ignore
                }

                try
                {
                    System.IO.File.Move(HttpContext.Current.Server.MapPath("/") + "thumbs/archived/" + img, HttpContext.Current.Server.MapPath("/") + "thumbs/" + img);
                }
                catch
                {
                    //ignore
                }
            }
        }

        // A photo uploaded again is stored once under its hash, so its files stay while another post shows them.
        public bool postsImgShared(string img)
        {
            // More than one row means this post plus at least one other use the same img value.
            return entities.tbl_posts.Count(tbl_posts => tbl_posts.img == img) > 1;
        }

        public void postDelete(string post_id)
        {
            // Comments are removed before the post so no comment row is left with a post_id whose
            // post is gone.
            entities.Database.ExecuteSqlCommand("DELETE FROM tbl_comments WHERE post_id = {0}", post_id);
            entities.Database.ExecuteSqlCommand("DELETE FROM tbl_posts WHERE id = {0}", post_id);
        }

        public void postVisitPlus(string post_id)
        {
            // The increment is done inside the UPDATE, so concurrent visits each add one without a
            // read and write in application code.
            entities.Database.ExecuteSqlCommand("UPDATE tbl_posts SET visits = visits + 1 WHERE id={0}", post_id);
        }

        public DataTable getGallery()
        {
            DataTable dtGallery = new DataTable();
            dtGallery.Columns.Add("title", typeof(string));
            dtGallery.Columns.Add("thumbUrl", typeof(string));
            dtGallery.Columns.Add("postUrl", typeof(string));

            // All posts, with no ORDER BY, so the gallery order is whatever the database returns.
            var posts = (from tbl_posts in entities.tbl_posts select tbl_posts).AsEnumerable().ToList();

            for (int i = 0; i < posts.Count; i++)
            {
                // The post link carries the id as the post_id query string value.
                dtGallery.Rows.Add(new object[] { posts[i].title, "/thumbs/" + posts[i].img, "ViewSinglePost.aspx?post_id=" + posts[i].id });
            }

            return dtGallery;
        }

        /// <summary>
        /// Row shape for the raw SQL in postGetSingle; SqlQuery fills these properties by matching
        /// column names, so each alias in that query must equal a property name here.
        /// </summary>
        public class postGet
        {
            private string _name;
            private string _title;
            private string _description;
            private string _img;
            private long  _visits;
            private int _commentsCount;
            private DateTime _datetime;
            private bool _comment;
            private bool _slide;

            public string name { get { return _name; } set { _name = value; } }
            public string title { get { return _title; } set { _title = value; } }
            public string description { get { return _description; } set { _description = value; } }
            public string img { get { return _img; } set { _img = value; } }
            public long visits { get { return _visits; } set { _visits = value; } }
            public int commentsCount { get { return _commentsCount; } set { _commentsCount = value; } }
            public DateTime datetime { get { return _datetime; } set { _datetime = value; } }
            public bool comment { get { return _comment; } set { _comment = value; } }
            public bool slide { get { return _slide; } set { _slide = value; } }

        }

        public DataTable postGetSingle(string post_id)
        {
            // The LEFT JOIN keeps a post with no comments and COUNT over tbl_comments.post_id then
            // gives 0; the inner JOIN on tbl_user means a post whose username has no user row
            // returns nothing.
            string query="SELECT tbl_user.name,"+
            "tbl_posts.title,"+
            "tbl_posts.description,"+
            "tbl_posts.img,"+
            "tbl_posts.visits,"+
            "COUNT(tbl_comments.post_id) as commentsCount,"+
            "tbl_posts.datetime,"+
            "tbl_posts.comment,"+
            "tbl_posts.slide "+
            "FROM tbl_posts "+
            "JOIN tbl_user ON tbl_user.username = tbl_posts.username "+
            "LEFT JOIN tbl_comments on tbl_comments.post_id = tbl_posts.id "+
            "WHERE tbl_posts.id = {0} "+
            "GROUP BY "+

            "tbl_user.name,"+
            "tbl_posts.title,"+
            "tbl_posts.description,"+
            "tbl_posts.img,"+
            "tbl_posts.visits,"+
            "tbl_posts.datetime,"+
            "tbl_posts.comment,"+
            "tbl_posts.slide "+
            "ORDER BY "+

	        "tbl_posts.datetime,commentsCount";


            // The post id is passed as parameter {0}; the query groups to at most one row per
            // distinct post, and only the first row is used.
            System.Collections.Generic.List<postGet> post=entities.Database.SqlQuery<postGet>(query, post_id).ToList();

            // An empty result makes post[0] throw. Unlike the other tables, visits, commentsCount,
            // comment and slide keep their typed values here, and the date column is named
            // DateTime.
            DataTable dtPost = new DataTable { Columns = {
                {"name", typeof(string)},
                {"title", typeof (string)},
                {"description", typeof (string)},
                {"img", typeof (string)},
                {"visits", typeof (long)},
                {"commentsCount", typeof (int)},
                {"DateTime", typeof (string)},
                {"comment", typeof (bool)},
                {"slide", typeof (bool)}},
                Rows =
                {
                    new object[]
                    {post[0].name, post[0].title, post[0].description, post[0].img, post[0].visits, post[0].commentsCount, post[0].datetime.ToShortDateString()+" - "+post[0].datetime.ToShortTimeString(),post[0].comment,post[0].slide}
                }
            };


            return dtPost;

        }

        public DataTable postGetSlide()
        { 
            
            // Only posts marked for the slideshow, in no fixed order.
            var posts = entities.tbl_posts.Where(tbl_posts=> tbl_posts.slide == true).ToList();

            DataTable dtPosts = new DataTable();
            dtPosts.Columns.Add("title",typeof(string));
            dtPosts.Columns.Add("post_id", typeof(string));
            dtPosts.Columns.Add("img", typeof(string));

            for(int i=0;i<posts.Count;i++)
            {
                dtPosts.Rows.Add(new object[] {posts[i].title, posts[i].id, posts[i].img});
            }


            return dtPosts;
        }

        public void postUpdate(string originalID,string title, string description, bool slide, bool comment)
        {
            // Parameters bind by position, so originalID must stay last to match {4}.
            string query="UPDATE tbl_posts SET title={0},description = {1},slide = {2}, comment = {3} WHERE id= {4}";

            entities.Database.ExecuteSqlCommand(query, title, description, slide, comment, originalID);
            
        }

        public void postsCreate(tbl_posts post)
        {
            // Tracked insert; the caller must fill id and every required column before this, as
            // nothing is defaulted here.
            entities.tbl_posts.Add(post);
            entities.SaveChanges();
        }

        #endregion

        #region tbl_comments

        public DataTable commentsGet(string post_id)
        {
            // Public view shows only confirmed comments, newest first.
            List<tbl_comments> comments=entities.tbl_comments.Where(tbl_comments => tbl_comments.post_id == post_id && tbl_comments.confirmed!="").OrderByDescending(tbl_comments => tbl_comments.datetime).ToList();

            DataTable dtComments = new DataTable();
            dtComments.Columns.Add("id", typeof(string));
            dtComments.Columns.Add("name", typeof(string));
            dtComments.Columns.Add("description", typeof(string));
            dtComments.Columns.Add("datetime", typeof(string));

            for (int i = 0; i < comments.Count; i++)
            {
                string date=comments[i].datetime.ToShortDateString() + " - " + comments[i].datetime.ToShortTimeString();
                // Only CRLF pairs become <br/>; a lone LF is left unchanged.
                dtComments.Rows.Add(new object[] { comments[i].id, comments[i].name, comments[i].description.Replace("\r\n", "<br/>"),date });
            }

            return dtComments;
        }

        public void commentCreate(tbl_comments comment)
        {
            entities.tbl_comments.Add(comment);
            entities.SaveChanges();
        }

        public DataTable commentsManage(int filter,string post_id)
        {
            List<tbl_comments> comments = null;

            // An empty post_id means comments from all posts; filter 0 is all, 1 confirmed, 2
            // unconfirmed, and any other filter leaves comments null so the loop throws.
            if (post_id == "")
            { 
                switch (filter)
                {
                    case 0:
                        comments = entities.tbl_comments.AsEnumerable().OrderByDescending(tbl_comments => tbl_comments.datetime).ToList();
                        break;
                    case 1:
                        comments = entities.tbl_comments.Where(tbl_comments => tbl_comments.confirmed != "").OrderByDescending(tbl_comments => tbl_comments.datetime).ToList();
                        break;
                    case 2:
                        comments = entities.tbl_comments.Where(tbl_comments => tbl_comments.confirmed == "").OrderByDescending(tbl_comments => tbl_comments.datetime).ToList();
                        break;
                }
            }
            else
            {
                switch (filter)
                {
                    case 0:
                        comments = entities.tbl_comments.Where(tbl_comments => tbl_comments.post_id == post_id).OrderByDescending(tbl_comments => tbl_comments.datetime).ToList();
                        break;
                    case 1:
                        comments = entities.tbl_comments.Where(tbl_comments => tbl_comments.confirmed != "" && tbl_comments.post_id == post_id).OrderByDescending(tbl_comments => tbl_comments.datetime).ToList();
                        break;
                    case 2:
                        comments = entities.tbl_comments.Where(tbl_comments => tbl_comments.confirmed == "" && tbl_comments.post_id == post_id).OrderByDescending(tbl_comments => tbl_comments.datetime).ToList();
                        break;
                }
            }


            DataTable dtComments = new DataTable();
            dtComments.Columns.Add("no", typeof(string));
            dtComments.Columns.Add("id", typeof(string));
            dtComments.Columns.Add("post_id", typeof(string));
            dtComments.Columns.Add("name", typeof(string));
            dtComments.Columns.Add("email", typeof(string));
            dtComments.Columns.Add("description", typeof(string));
            dtComments.Columns.Add("datetime", typeof(string));
            dtComments.Columns.Add("ip", typeof(string));
            dtComments.Columns.Add("confirmed", typeof(string));

            for (int i = 0; i < comments.Count; i++)
            {
                string confirmed;

                // Confirmation is judged only by the column being non-empty, matching the filters
                // above.
                if (comments[i].confirmed != "")
                    confirmed = "img/btn_checked.png";
                else
                    confirmed = "img/btn_checkednot.png";

                string description;

                // Descriptions over 30 characters are cut for the grid: a 45-character text
                // becomes its first 30 characters plus " ...", while exactly 30 is shown whole.
                if (comments[i].description.Length > 30)
                    description = comments[i].description.Substring(0, 30) + " ...";
                else
                    description = comments[i].description;

                dtComments.Rows.Add(new object[] { (i + 1).ToString(), comments[i].id, comments[i].post_id, comments[i].name, comments[i].email, description, comments[i].datetime.ToShortDateString() + " - " + comments[i].datetime.ToShortTimeString(), comments[i].ip, confirmed });
            }

            return dtComments;
        }

        /// <summary>
        /// Operation 1 toggles, 2 confirms, 3 unconfirms, and any other value changes nothing.
        /// Confirming stores user_id, so an empty user_id leaves the comment unconfirmed.
        /// </summary>
        public void commentConfirm(byte operation, string comment_id,string user_id)
        {
            if (operation == 1)
            {
                // The toggle reads the current state first; Single throws if the id matches no
                // comment or more than one.
                if (entities.tbl_comments.Single(tbl_comments => tbl_comments.id == comment_id).confirmed == "")
                    entities.Database.ExecuteSqlCommand("UPDATE tbl_comments SET confirmed = {0} WHERE id = {1}", user_id, comment_id);
                else
                    entities.Database.ExecuteSqlCommand("UPDATE tbl_comments SET confirmed = '' WHERE id = {0}", comment_id);
            }
            else if (operation == 2)
            {
                entities.Database.ExecuteSqlCommand("UPDATE tbl_comments SET confirmed = {0} WHERE id = {1}", user_id, comment_id);
            }
            else if (operation == 3)
            {
                entities.Database.ExecuteSqlCommand("UPDATE tbl_comments SET confirmed = '' WHERE id = {0}", comment_id);
            }
        }

        public void commentDelete(string comment_id)
        {
            entities.Database.ExecuteSqlCommand("DELETE FROM tbl_comments WHERE id = {0}", comment_id);
        }


        #endregion

        #region tbl_user

        public bool isUserExist(string username, string password)
        {
            // The password is encrypted with itself as the key, the same form updatePassword
            // stores, and the result is compared with the stored value.
            string encryptedPassword = Crypto.Encrypt(password, password);

            // A match needs both username and encrypted password; more than one matching row still
            // counts as true.
            int result=entities.tbl_user.Count(tbl_user => tbl_user.username == username && tbl_user.password == encryptedPassword);

            if (result > 0)
                return true;
            else
                return false;
        }

        public void updateName(string username, string newName)
        {
            entities.Database.ExecuteSqlCommand("UPDATE tbl_user SET name = {0}  WHERE username={1}", newName, username);
        }

        public void updatePassword(string username, string newPassword)
        {
            // Must use the same encryption form as isUserExist, or the new password would no
            // longer match at login.
            string encryptedPassword = Crypto.Encrypt(newPassword, newPassword);

            entities.Database.ExecuteSqlCommand("UPDATE tbl_user SET password = {0}  WHERE username={1}", encryptedPassword, username);
        }

        public string getName(string username)
        {
            // Single throws if the username matches no user or more than one.
            return entities.tbl_user.Single(tbl_user => tbl_user.username == username).name;
        }

        #endregion

    }
}
