/*
 * Holds a bare list of points with an optional name, with no styling or visibility settings.
 */
namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
	using System.Collections.Generic;
	using System.Collections.ObjectModel;

    public class HtSeries
    {
        #region Private member variables
        private string name;
        private ObservableCollection<HtPoint> points;
        #endregion Private member variables

        #region Constructor, Destructor
        
        public HtSeries(IList<HtPoint> points)
        {
            // Copies the list; HtPoint is a struct, so the series owns its own values. A null list
            // throws ArgumentNullException.
            Points = new ObservableCollection<HtPoint>(points);
        }

        public HtSeries()
        {
            Points = new ObservableCollection<HtPoint>();
        }

        #endregion Constructor, Destructor
		
        #region Public Properties
        /// <summary>
        /// Neither constructor sets the name, so it stays null until assigned.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
        /// <summary>
        /// Fixed after construction; points are edited through this collection, which raises
        /// CollectionChanged.
        /// </summary>
        public ObservableCollection<HtPoint> Points
        {
            get
            {
                return points;
            }
            private set
            {
                points = value;
            }
        }
        #endregion Public Properties
    }
}
