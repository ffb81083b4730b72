/*
 * Export outcomes; Error, Queue and StayQueue alias Failed, MoveToTmpexportQue and
 * StayInTmpexportQue with identical values.
 */
namespace ValteTra.Core.MessageProcessor.Export
{
    public enum EnumExportReturnStatus
    {
        Success,
        Failed,
        MoveToTmpexportQue,
        StayInTmpexportQue,
        Error = Failed,
        Queue = MoveToTmpexportQue,
        StayQueue = StayInTmpexportQue
    }
}
