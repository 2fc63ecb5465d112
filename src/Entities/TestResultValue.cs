/*
 * Data holder for one test outcome: the test's name, its result and comment text, and a flag
 * marking the outcome as an error, each a plain read-write property.
 */
namespace DataAccess.Entities
{
    public class TestResultValue
    {
        private string testName;
        public string TestName
        {
            get { return testName; }
            set { testName = value; }
        }
        private string result;
        public string Result
        {
            get { return result; }
            set { result = value; }
        }
        private string comment;
        public string Comment
        {
            get { return comment; }
            set { comment = value; }
        }
        private bool error;
        public bool Error
        {
            get { return error; }
            set { error = value; }
        }
    }
}
