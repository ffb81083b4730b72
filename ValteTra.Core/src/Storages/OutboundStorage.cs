/*
 * Lazily created single instance over TableOutbound that inserts, updates, deletes and lists
 * outbound items. Before an insert, an empty Name is filled in from the Id.
 */
using System.Collections;
using System.Collections.Generic;
using ValteTra.Core.BusinessLayer;
using ValteTra.Core.Logging;
using ValteTra.Core.Processing;

namespace ValteTra.Core.Storages
{
	public class OutboundStorage
	{
        private static OutboundStorage _instance;

		private OutboundStorage()
		{
		}

		public void AddOutbound(BaseInOutboundItem ib)
		{
            // A null or empty Name becomes the Id as text, so Id 7 gives "7". A name made only of
            // spaces is kept.
            if (ib.Name == null || ib.Name == "")
            {
                ib.Name = "" + ib.Id;
            }

            TableOutbound.Insert(ib);
		}

		public void RemoveOutbound(BaseInOutboundItem ib)
		{
		    LogSingleton.Instance.Debug("delete outbound with id=" + ib.Id);
		    TableOutbound.DeleteById(ib.Id);
		}

	    /// <summary>
	    /// Scans a fresh select-all in order and returns the first item with that Id, or null when
	    /// none matches.
	    /// </summary>
	    public BaseInOutboundItem GetOutboundById(int id)
	    {
	        foreach (var item in IbArray)
	        {
	            if (item.Id == id)
	            {
	                return item;
	            }
	        }
	        return null;
	    }

		public static OutboundStorage GetInstance()
		{
			if (_instance == null)
			{
				_instance = new OutboundStorage();
			}
			return _instance;
		}

		/// <summary>
		/// Queried anew on every access.
		/// </summary>
		public IEnumerable<BaseInOutboundItem> IbArray
		{
			get
			{
                return TableOutbound.SelectAll();
			}
		}

	    public void UpdateOutbound(BaseInOutboundItem ib)
	    {
            // The same default as AddOutbound: an empty name becomes the Id.
            if (ib.Name == null || ib.Name == "")
            {
                ib.Name = "" + ib.Id;
            }

	        TableOutbound.UpdateById(ib, ib.Id);
        }
    }
}
