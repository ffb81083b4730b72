using System;
using System.Collections.Generic;

namespace ValteTra.Core.Common
{
    public class ExtendedProtocoll
    {
        private static ExtendedProtocoll _instance;

        private readonly List<ExtendedProtocollItem> _messages;

        private ExtendedProtocoll()
        {
            _messages = new List<ExtendedProtocollItem>();
        }

        public static ExtendedProtocoll Instance
        {
            get { return _instance ?? (_instance = new ExtendedProtocoll()); }
        }

        public void AddMessage(string message)
        {
            _messages.Add(new ExtendedProtocollItem(DateTime.Now, message));
        }

        public void Clear()
        {
            _messages.Clear();
        }

        public ExtendedProtocollItem[] GetMessages()
        {
            return _messages.ToArray();
        }
    }

    public class ExtendedProtocollItem
    {
        public DateTime DateTime;
        public string Message;

        public ExtendedProtocollItem(DateTime dateTime, string message)
        {
            DateTime = dateTime;
            Message = message;
        }
    }
}
