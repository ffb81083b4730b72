/*
 * Plain holder of a named number range with its bounds and current value. Nothing here keeps
 * Currentid between Min and Max.
 */
namespace ValteTra.Core.Storages
{
	public class Numberpool
	{
		public string Name
		{
			get;
			set;
		}
		public int Min
		{
			get;
			set;
		}
		public int Max
		{
			get;
			set;
		}
		public int Currentid
		{
			get;
			set;
		}
	}
}
