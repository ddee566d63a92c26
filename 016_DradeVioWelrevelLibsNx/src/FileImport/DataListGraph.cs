/*
 * Holds a DrawRect and a DrawDataList together as two settable references; it reads and checks
 * nothing itself.
 */
namespace DradeVio.Welrevel.Libs.Nx.FileImport
{
	public class DataListGraph
	{
		private DrawRect _drawRect;

		private DrawDataList _drawDataList;

		public DrawRect drawRect
		{
			get
			{
				return _drawRect;
			}
			set
			{
				_drawRect = value;
			}
		}

		public DrawDataList drawDataList
		{
			get
			{
				return _drawDataList;
			}
			set
			{
				_drawDataList = value;
			}
		}
	}
}
