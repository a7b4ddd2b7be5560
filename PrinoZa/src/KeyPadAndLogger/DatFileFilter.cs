/*
 * Pairs a filter type with a current threshold, which defaults to zero when the constructor is
 * given none.
 */
namespace PrinoZa.KeyPadAndLogger
{
    public class DatFileFilter
    {
        public DatFileFilter(DATFileFilterType _filter, double _currentThreshold = 0)
        {
            DATFilterType = _filter;
            CurrentThreshold = _currentThreshold;
        }
        public DATFileFilterType DATFilterType { get; set; }
        public double CurrentThreshold { get; set; }

    }
}
