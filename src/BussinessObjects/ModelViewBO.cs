/*
 * Carries a video list, the video being played and its comments together so one object can be
 * handed to a view; each property only reads or writes its backing field, with no checks or
 * copies.
 */
using System.Collections.Generic;
using System.Web;
using Tutorial_Site.Models;

namespace Tutorial_Site.BussinessObjects
{
    public class ModelViewBO
    {
        private List<video> listOfVideo;
        private IEnumerable<comment> listOfComments;
        private video currentPlayed;



        public IEnumerable<comment> ListOfComments
        {
            get { return listOfComments; }
            set { listOfComments = value; }
        }

        public video CurrentPlayed
        {
            get { return currentPlayed; }
            set { currentPlayed = value; }
        }
        public List<video> ListOfVideo
        {
            get { return listOfVideo; }
            set { listOfVideo = value; }
        }
    }
}
