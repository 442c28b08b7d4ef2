/*
 * Holds three sequences (questions, their answers and question likes) so that one object can carry
 * all three together, for example into a view. Each property reads and writes its backing field
 * unchanged, and each sequence stays null until it is assigned.
 */
using System.Collections.Generic;
using System.Web;
using Tutorial_Site.Models;
namespace Tutorial_Site.BussinessObjects
{
    public class QuestionAnsModelViewBO
    {

        private IEnumerable<question> questions;
        private IEnumerable<answeredQ> answered;
        private IEnumerable<QuestionLike> qLike;
        public IEnumerable<QuestionLike> QLike
        {
            get { return qLike; }
            set { qLike = value; }
        }

        public IEnumerable<answeredQ> Answered
        {
            get { return answered; }
            set { answered = value; }
        }
        public IEnumerable<question> Questions
        {
            get { return questions; }
            set { questions = value; }
        }

    }
}
