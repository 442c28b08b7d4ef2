/*
 * Pairs a video's integer id with its name. The two properties read and write plain backing
 * fields.
 */
using System.Web;

namespace Tutorial_Site.BussinessObjects
{
    public class VideoInfoBO
    {
        private string videoName;
        private int id;

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public string VideoName
        {
            get { return videoName; }
            set { videoName = value; }
        }
    }
}
