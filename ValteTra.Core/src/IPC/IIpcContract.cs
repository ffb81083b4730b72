/*
 * WCF service contract that offers integer addition and subtraction as remote operations.
 */
using System.ServiceModel;

namespace ValteTra.Core.IPC
{
    [ServiceContract]
    public interface IIpcContract
    {
        [OperationContract]
        int Add(int a, int b);

        [OperationContract]
        int Subtract(int a, int b);
    }
}
