/*
 * Handles the site's web requests: each action either creates a fresh DBHandling for data work or
 * uses the content repository for text keyed by concept, then renders a view or returns JSON. The
 * session entries "username", "password" and "admin" are state shared across actions. Login fills
 * them and logout and logout1 clear them, while getSession and likeQuestion read the username and
 * Save reads the admin flag. Nullable ids become 0 before reaching DBHandling, so a missing id is
 * passed on as 0.
 */
using System;
using System.IO;
using System.Net;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Data.SqlClient;
using Tutorial_Site.Models;
using Tutorial_Site.BussinessObjects;

namespace Tutorial_Site.Controllers
{
    public class HomeController : Controller
    {
        /// <summary>
        /// Supplied through the constructor; login asks it to verify the credentials placed in the
        /// session.
        /// </summary>
        private ILoginRepository iLogin;
        /// <summary>
        /// Created here as a ContentFile rather than injected, and used by Index, HomePage, login
        /// and logout1.
        /// </summary>
        IContentRepository icp = new ContentFile();
        public HomeController(ILoginRepository login) 
        {
            iLogin = login;
        }


        public ActionResult Index()
        {
            // Shows the entry stored under the "intro" key, the same page that login and logout1
            // return to.
            return View("HomePage", icp.getContent("intro").ToList());
        }
        public ActionResult HomePage(String concept)
        {
            ViewBag.Title = "C# Tutorial"; // You can use ViewBag to send information to View along with the name of the view, you can use it.
            
            // The concept comes straight from the request; a key with no matching line yields the
            // repository's fallback text.
            return View("HomePage", icp.getContent(concept).ToList());
        }
      
        public ActionResult test(int? id){
            DBHandling d = new DBHandling();
            // Rates first and then loads the question list, so the view already reflects the
            // rating; a missing id is rated as 0.
            d.rateAns(id ?? default(int));
            return View("Question", d.getQuestion_Ans());
        }
        public ActionResult CreateAccount(){
            return View();
        }
        public ActionResult getInfo(userInfo uinfo) {
            DBHandling d = new DBHandling();
            d.AddUserInfo(uinfo);
            // Redirect("Index") is a relative URL, resolved by the browser against the current
            // address, which leads to the Index action.
            return Redirect("Index");
        }
        public ActionResult HomeVideoPage()
        {
            DBHandling d = new DBHandling();
            ViewBag.video = d.getAllVideo(); // ViewBag can also be used to send information to views.
            return View();
        }
        public ActionResult VideoTutorial(int? id)
        {
            DBHandling d = new DBHandling();
            return View(d.getVideo_Comments(id ?? default(int)));
        }
        public ActionResult Question()
        {
            DBHandling d = new DBHandling();
            
            return View(d.getQuestion_Ans());
        }
        public ActionResult submitComment(int? id)
        {
                            DBHandling d = new DBHandling();
                           // The comment text is read from the request's "comment" value rather
                           // than bound by MVC.
                           string cmnt= Request["comment"];
                           comment c = new comment();
                           c.comment1 = cmnt;
                           c.vid = id ?? default(int);
                            d.setComment(c);
            // The same id is used to store and to reload, so the new comment appears on the
            // re-rendered page without a redirect.
            return View("VideoTutorial", d.getVideo_Comments(id ?? default(int)));
        }
        public ActionResult AskQuestion()
        {
            DBHandling d = new DBHandling();

            return View(d.getQuestion_Ans());
        }
        public ActionResult getQuestion(question q)
        {
            DBHandling d = new DBHandling();
            d.addQuestion(q);
            return View("Question", d.getQuestion_Ans());
        }
        [HttpPost]
        public ActionResult login() 
        {

            // The posted credentials and a provisional admin value of "2" go into the session
            // before loginVerify is called.
            Session["username"] = Request["username"];
            Session["password"] = Request["password"];
            Session["admin"] = "2";

            // Result 0 clears the credentials and sets a message, leaving admin at "2". Result 1
            // makes admin the string "1" that Save checks for. Any other result sets it to the
            // integer 0, which Save never accepts.
            if (iLogin.loginVerify() == 0)
            {
                Session["username"] = null;
                Session["password"] = null;
                ViewBag.message = "invalid user id or password";
                
            }
            else if (iLogin.loginVerify() == 1)
            {
                Session["admin"] = "1";
            }
            else
            {
                Session["admin"] = 0;
            }
            
            // Every outcome renders the intro page; a failed login shows up only through
            // ViewBag.message.
            return View("HomePage", icp.getContent("intro").ToList());
        }
        public ActionResult submitAns(int? id)
        {
            
            // Answer text arrives under the same "comment" field name that submitComment reads.
            var ans = Request["comment"].ToString();
            DBHandling d = new DBHandling();
            d.setAns(ans, id ?? default(int));

            return View("Question", d.getQuestion_Ans());
        }
        public ActionResult rateAns(int? id) 
                {
                    DBHandling d = new DBHandling();
                    d.rateAns(id ?? default(int));

                    return View("Question", d.getQuestion_Ans());
                }
        public JsonResult getSession()
        {
            
            // Only the username decides the result; password and admin are not looked at.
            if (Session["username"] != null)
            {
                return Json(true, JsonRequestBehavior.AllowGet);
            }
            return Json(false, JsonRequestBehavior.AllowGet);

            
        }
        public JsonResult logout()
        {
             
            Session["username"] = null;
            Session["password"] = null;
            // Admin is reset to the integer 0, not a string, so the "1".Equals check in Save fails
            // after logout.
            Session["admin"] = 0;
            return Json(true, JsonRequestBehavior.AllowGet);
        }
        public ActionResult logout1()
        {
            Session["username"] = null;
            Session["password"] = null;
            Session["admin"] = 0;
            return View("HomePage", icp.getContent("intro").ToList());
        }
        public ActionResult searchQ()
        {
            string s = Request["search"];
            DBHandling d = new DBHandling();
            return View("Question", d.searchQ(s));
        }
        public ActionResult Save() 
        {
                    // "1".Equals matches only the string "1", so the integer 0 set by logout
                    // fails, as does the "2" left by a failed login; only a login with result 1
                    // passes, and everyone else gets 403 Forbidden.
                    if (!"1".Equals(Session["admin"]))
                    {
                        return new HttpStatusCodeResult(HttpStatusCode.Forbidden);
                    }
                    for (int i = 0; i < Request.Files.Count; i++)
                    {
                        var file = Request.Files[i];
                        // GetFileName drops any directory part the client sent, so "x\y\clip.mp4"
                        // becomes "clip.mp4".
                        string fileName = Path.GetFileName(file.FileName);
                        string videoFolder = Path.GetFullPath(Server.MapPath("~/Videos/"));
                        // With the trailing separator, the StartsWith test below matches only
                        // paths inside this folder, not a sibling folder such as "Videos2".
                        if (!videoFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
                        {
                            videoFolder += Path.DirectorySeparatorChar;
                        }
                        // GetFullPath resolves any ".." segments before the containment check; for
                        // example, folder "C:\site\Videos\" plus "clip.mp4" gives
                        // "C:\site\Videos\clip.mp4".
                        string target = Path.GetFullPath(Path.Combine(videoFolder, fileName));
                        // A file is skipped when its name is empty, when its extension is not mp4,
                        // webm or ogg (lowercased first, so ".MP4" counts), when its full path
                        // leaves the video folder, or when the path is the folder itself.
                        if (String.IsNullOrEmpty(fileName) ||
                            !new[] { ".mp4", ".webm", ".ogg" }.Contains(Path.GetExtension(fileName).ToLowerInvariant()) ||
                            !target.StartsWith(videoFolder, StringComparison.OrdinalIgnoreCase) ||
                            target.Length == videoFolder.Length)
                        {
                            // Skipped files are dropped silently; the loop goes on and the upload
                            // page is still returned.
                            continue;
                        }
                        
                            // Only files that passed every check are written and then recorded in
                            // the database by name.
                            file.SaveAs(target);
                        DBHandling v = new DBHandling();
                            v.insertVideo(fileName);
                        
                    }
                    return View("uploadVideo");
        }
        public ActionResult uploadVideo() 
                {
                    return View();
                }
        public ActionResult searchVideo()
                {
                    String search = Request["search"];
                    DBHandling s = new DBHandling();
            
                    // Matches go into ViewBag.video, the same slot HomeVideoPage fills, so the
                    // shared view lists only the search results.
                    ViewBag.video = (s.SearchVideo(search)); 
                   return  View("HomeVideoPage");
                }
        public JsonResult likeQuestion(int? id)
        {
           
                DBHandling db = new DBHandling();
                bool b = true;
                // Without a username in the session, no like is attempted and false is returned;
                // otherwise the JSON carries db.like's result.
                if (Session["username"] != null)
                {
                    b = db.like(id ?? default(int));
                }
                else {
                    b = false;
                }
                return Json(b, JsonRequestBehavior.AllowGet);
            
            

        }
    }
}
