/*
 * Holds one named value tied to the LdtLine it came from. Both constructors set it through
 * Synchronize, and the shorter one makes the detail visible.
 */
namespace LdtClasses
{
    public class LdtDetail
    {
        #region Constructors and Destructors

        public LdtDetail(string strName, object objValue, LdtLine ldtLine)
        {
            Synchronize(strName, objValue, true, ldtLine);
        }

        public LdtDetail(string strName, object objValue, bool bVisible, LdtLine ldtLine)
        {
            Synchronize(strName, objValue, bVisible, ldtLine);
        }

        #endregion

        #region Public Properties

        public string Name
        {
            get; private set;
        }

        /// <summary>
        /// Name and Value can only be set through the constructors.
        /// </summary>
        public object Value
        {
            get; private set;
        }

        /// <summary>
        /// Browsable(false) keeps Visible and LdtLine out of property-grid listings, so only Name
        /// and Value appear there.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool Visible
        {
            get; set;
        }

        [System.ComponentModel.Browsable(false)]
        public LdtLine LdtLine
        {
            get; set;
        }

        #endregion

        #region Methods

        private void Synchronize(string name, object value, bool visible, LdtLine line)
        {
            Name = name;
            Value = value;
            Visible = visible;
            LdtLine = line;
        }

        #endregion
    }
}
