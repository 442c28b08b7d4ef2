/*
 * Looks up concept text in ~/Files/content.txt, read anew on every call, and returns the part
 * after the first colon of the first line whose key matches exactly, or a fixed fallback string.
 */
using System;
using System.IO;
using System.Web;
namespace Tutorial_Site.Models
{
    public class ContentFile:IContentRepository
    {
        public string getContent(string Concept)
        {
            string[] lines = File.ReadAllLines(HttpContext.Current.Server.MapPath("~/Files/content.txt"));

            foreach (string line in lines)
            {

                // The limit of 2 keeps later colons in the text, so "a:b:c" gives key "a" and text
                // "b:c".
                string[] words = line.Split(new[] { ':' }, 2);
                if (words[0] == Concept)
                {
                    return words[1];
                }

            }

            return "casey";
 
            
        }
    
    }

}
