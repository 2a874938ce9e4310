/*
 * Pairs a numeric tick position with the text shown for it.
 */
namespace Dratalin.HMI {
    public struct TickLabel {
        public double Value;
        public string Label;

        public TickLabel(double tickValue, string label) {
            Value = tickValue;
            Label = label;
        }
    }
}
