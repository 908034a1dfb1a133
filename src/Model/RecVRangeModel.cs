/*
 * Wraps a single RecVRangeBlock that callers set and read.
 */
namespace IXDAZO.Model
{
    class RecVRangeModel
    {
        public RecVRangeModel()
        {}

        public RecVRangeBlock RecVRangeBlock { get; set; }
    }
}
