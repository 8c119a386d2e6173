/*
 * Holds the signed-in user's id, name and picture JSON address, filled by SetUser from the Graph
 * "me" answer and passed with LoginDown and GetUserInfoDown.
 */
namespace FacebookWP8Client.Objects
{
    public class UserPerson
    {
        private string _id;
        private string _name;
        private string _url;

        public UserPerson()
        {
        }

        public string id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string url
        {
            get { return _url; }
            set { _url = value; }
        }
    }
}
