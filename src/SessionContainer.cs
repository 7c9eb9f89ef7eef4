/*
 * Data contract that serializes a member ID and password as two string properties, each a plain
 * wrapper over its own private field.
 */
using System.Runtime.Serialization;

namespace SessionEXForWCF
{
    [DataContract]
    public class SessionContainer
    {

        private string _memberID;
        private string _memberPW;

        [DataMember]
        public string memberID
        {
            get { return _memberID; } set { _memberID = value; }
        }

        [DataMember]
        public string memberPW
        {
            get { return _memberPW; } set { _memberPW = value; }
        }
    }
}
