/*
 * SubjectState reads and writes the inherited Message, so both names always show the same value.
 */
using ValteTra.Core.ObserverPattern;

namespace ValteTra.Core.Processing.Notification
{
    public class ProcessingSubject : ObserverSubject
    {
        public string SubjectState
        {
            get { return Message; }
            set { Message = value; }
        }
    }
}
