namespace ValteTra.Core.Processing.Filter
{
    /// <summary>
    /// Used to filter files before delivery
    /// </summary>
    public abstract class ABaseFileFilter
    {
        /// <summary>
        /// Null until SetFilterCriteria is called, and subclasses may check for that.
        /// </summary>
        protected IFilterCriteria FilterCriteria;
        /// <summary>
        /// String and byte content are stored separately. Setting one leaves the other untouched,
        /// so a subclass reads whichever form the caller supplied.
        /// </summary>
        private string _stringFiledata;
        private byte[] _byteFiledata;
        private readonly string _filename;

        public string StringFiledata
        {
            get { return _stringFiledata; }
        }

        public byte[] ByteFiledata
        {
            get { return _byteFiledata; }
        }

        public string Filename
        {
            get { return _filename; }
        }

        /// <summary>
        /// The filename is fixed at construction, and content and criteria are supplied later
        /// through the setters.
        /// </summary>
        public ABaseFileFilter(string filename)
        {
            _filename = filename;
        }

        /// <summary>
        /// Set the criteria for the filter operation
        /// </summary>
        /// <param name="filterCriteria"></param>
        public void SetFilterCriteria(IFilterCriteria filterCriteria)
        {
            FilterCriteria = filterCriteria;
        }

        /// <summary>
        /// Set the filedata
        /// </summary>
        /// <param name="content"></param>
        public void SetFileData(string content)
        {
            _stringFiledata = content;
        }

        /// <summary>
        /// Set the filedata
        /// </summary>
        /// <param name="content"></param>
        public void SetFileData(byte[] content)
        {
            _byteFiledata = content;
        }

        /// <summary>
        /// check if the file complies with the defined filtercrieteria (defined in the outbound delivery definition)
        /// </summary>
        /// <returns></returns>
        public abstract bool ComplyWithFilterCriteria();
        
    }
}
