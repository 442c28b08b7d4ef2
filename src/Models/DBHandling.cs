/*
 * Stores and reads the tutorial site's users, videos, comments, questions, answers and likes, with
 * each method creating its own CTutorialEntities4 context so that no context is shared between
 * calls. Every write adds one entity and saves at once. Several methods read the username from the
 * session, where ToString throws if no username is stored. Read methods either load full lists at
 * once or return queries that run only when later enumerated.
 */
namespace Tutorial_Site.Models
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using System.Web.Helpers;
    using Tutorial_Site.BussinessObjects;

    public class DBHandling
    {

        public void AddUserInfo(userInfo uinfo) {
            CTutorialEntities4 con = new CTutorialEntities4();
            // The hash replaces the password on the caller's own object, so after the call
            // uinfo.password holds the hash rather than the entered text.
            uinfo.password = Crypto.HashPassword(uinfo.password);
            con.userInfoes.Add(uinfo);
            con.SaveChanges();
        }

        public void setAns(string c, int id) {
            answeredQ q= new answeredQ();
            q.qid = id;
            q.answer = c;
            q.username = HttpContext.Current.Session["username"].ToString();
            CTutorialEntities4 con = new CTutorialEntities4();
            con.answeredQs.Add(q);
            con.SaveChanges();
        }

        public void setComment (comment c) {
            c.username = HttpContext.Current.Session["username"].ToString();
            CTutorialEntities4 con = new CTutorialEntities4();
            con.comments.Add(c);
            con.SaveChanges();
        }
        public ModelViewBO getVideo_Comments(int id) {
            CTutorialEntities4 con = new CTutorialEntities4();
            ModelViewBO ob = new ModelViewBO();
            ob.ListOfVideo = con.videos.ToList();
            // This query is deferred, so comments for video id are fetched only when
            // ListOfComments is enumerated.
            IEnumerable < comment > w = from comments in con.comments
                                        where comments.vid == id
                                        select comments;
            ob.ListOfComments = w;
            IQueryable<video> x = from y in con.videos where y.Id == id select y;
            // The loop keeps the last matching video; if no video has this id, CurrentPlayed is
            // never assigned.
            foreach (var f in x)
            {
                ob.CurrentPlayed = f;
            }
            return ob;
        }

        public void insertVideo(string s) {
            CTutorialEntities4 con = new CTutorialEntities4();
            video v = new video();
            v.videoName = s;
            con.videos.Add(v);
            con.SaveChanges();

        }

        public bool addQuestion (question q)
        {
            CTutorialEntities4 con = new CTutorialEntities4();
            con.questions.Add(q);
            con.SaveChanges();
            return true;
        }

        public  QuestionAnsModelViewBO getQuestion_Ans()
        {
            
            CTutorialEntities4 con = new CTutorialEntities4();
            QuestionAnsModelViewBO w = new QuestionAnsModelViewBO();
            // All three queries cover whole tables, unfiltered by user or question, and run only
            // when the view enumerates them.
            w.Answered = from x in con.answeredQs select x ;
            w.Questions = from y in con.questions select y ;
            w.QLike= from y in con.QuestionLikes select y ;
            return w;
        }


        public List<video> getAllVideo() {
            CTutorialEntities4 c = new CTutorialEntities4();
            return c.videos.ToList();
               }

        public QuestionAnsModelViewBO searchQ(string q)

        {

            CTutorialEntities4 con = new CTutorialEntities4();
            QuestionAnsModelViewBO w = new QuestionAnsModelViewBO();
            w.Answered = from x in con.answeredQs select x;
            // Only questions are filtered by the search text; answers and likes are still returned
            // in full.
            w.Questions = from y in con.questions where (y.question1.Contains(q) ==true) select y;
            w.QLike = from y in con.QuestionLikes select y;
            return w;
        }

        public IEnumerable<video> SearchVideo (string s) {
            CTutorialEntities4 con = new CTutorialEntities4();
            // The result is a deferred query, so the match runs when the caller enumerates it.
            return from x in con.videos where (x.videoName.Contains(s) == true) select x;
        }

        /// <summary>
        /// Returns true when the session user has no like stored for answer id, meaning that user
        /// has not yet liked it.
        /// </summary>
        public Boolean like(int id)
        {
            string email = HttpContext.Current.Session["username"].ToString();
            
            CTutorialEntities4 con = new CTutorialEntities4();
            if (email != null) { 
            IQueryable<QuestionLike> query = from x in con.QuestionLikes where (x.username == email && x.aid == id) select x;
            if (query.Any())
            {
                return false;
            }
            else { return true; }
            }
            return false;
        }
       public int rateAns(int id)
        {
            CTutorialEntities4 con = new CTutorialEntities4();
            QuestionLike q = new QuestionLike();
            q.aid = id;
            // Unlike ToString, the as cast stores null instead of throwing when the session value
            // is missing.
            q.username = HttpContext.Current.Session["username"] as string;
            q.like =1;
            con.QuestionLikes.Add(q);
            con.SaveChanges();
            // The count includes the like just saved; for example, two earlier likes on answer id
            // give a result of 3.
            IQueryable<QuestionLike> query = from x in con.QuestionLikes where x.aid == id select x;
            int c = 0;
            foreach (var i in query)
            {
                c++;
            }
            return c;
        }

    }
}
