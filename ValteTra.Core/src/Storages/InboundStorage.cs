/*
 * Lazily created single instance that passes inbound items to TableInbound for insert, delete by
 * Id and select-all. It keeps no items of its own.
 */
using System.Collections.Generic;
using ValteTra.Core.BusinessLayer;
using ValteTra.Core.Logging;
using ValteTra.Core.Processing;

namespace ValteTra.Core.Storages
{
	public class InboundStorage
	{
        private static InboundStorage _instance;

		private InboundStorage()
		{
		}

		public void AddInbound(BaseInOutboundItem ib)
		{
		    TableInbound.Insert(ib);
		}

		public void RemoveInbound(BaseInOutboundItem ib)
		{
		    LogSingleton.Instance.Debug("delete inbound with id=" + ib.Id);
		    TableInbound.DeleteById(ib.Id);
		}

		public static InboundStorage GetInstance()
		{
			if (_instance == null)
			{
				_instance = new InboundStorage();
			}
			return _instance;
		}

		/// <summary>
		/// Queries the table anew on every access, so two reads can differ.
		/// </summary>
		public IEnumerable<BaseInOutboundItem> IbArray
		{
			get
			{
				return TableInbound.SelectAll();
			}
		}
    }
}
