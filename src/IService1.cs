/*
 * Declares the WCF service contract: one operation checks a login, another returns the stored
 * member ID.
 */
using System.ServiceModel;

namespace SessionEXForWCF
{
    [ServiceContract]
    public interface IService1
    {
        [OperationContract]
        bool LoginProcess(string id, string pw);
        [OperationContract]
        string GetMemberID();
    }
}
