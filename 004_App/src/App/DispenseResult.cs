/*
 * Plain data holders with no logic of their own. ComponentProgress pairs a component code with
 * progress text, ComponentSpec holds a component's code, RGB string, density and target amount,
 * and DispenseResult records one code with its target, actual, remaining and basic actual weights.
 * Setters store whatever they are given, so a null code or a negative weight passes through
 * unchanged. DispenseResult.ToString is the only method with behaviour: it builds a one-line
 * summary from these values.
 */
namespace App
{
    class ComponentProgress
    {
        string componentCode;
        string progressInfo;

        public ComponentProgress()
        { }

        public string ComponentCode
        {
            get { return componentCode; }
            set { componentCode = value; }
        }
        public string ProgressInfo
        {
            get { return progressInfo; }
            set { progressInfo = value; }
        }
    }

    /// <summary>
    /// Defaults to a null code and RGB string and zero density and target until the setters are
    /// called.
    /// </summary>
    class ComponentSpec
    {
        string componentCode;
        string componentRGB;
        double componentDensity;
        double targetAmount;
        public ComponentSpec()
        {
        }

        public string ComponentCode
        {
            get { return componentCode; }
            set { componentCode = value; }
        }
        public string ComponentRGB
        {
            get { return componentRGB; }
            set { componentRGB = value; }
        }
        public double ComponentDensity
        {
            get { return componentDensity; }
            set { componentDensity = value; }
        }
        public double TargetAmount
        {
            get { return targetAmount; }
            set { targetAmount = value; }
        }
    }
}

namespace RallaFen.View.Spooler
{
    using App;

    /// <summary>
    /// Public, unlike the two classes above, so code outside this assembly can create it and read
    /// it back.
    /// </summary>
    public class DispenseResult
    {
        string code;
        double targetWeight;
        double actualWeight;
        double remainingWeight;
        double basicActualWeight;

        public DispenseResult()
        {
        }

        public string Code
        {
            get { return code; }
            set { code = value; }
        }
        public double TargetWeight
        {
            get { return targetWeight; }
            set { targetWeight = value; }
        }
        public double ActualWeight
        {
            get { return actualWeight; }
            set { actualWeight = value; }
        }
        public double RemainingWeight
        {
            get { return remainingWeight; }
            set { remainingWeight = value; }
        }
        public double BasicActualWeight
        {
            get { return basicActualWeight; }
            set { basicActualWeight = value; }
        }

        /// <summary>
        /// Alternates label strings looked up in StringTable with each property value, in the order
        /// code, target, actual, remaining, basic actual. A null Code adds nothing to the text. The
        /// weights use the current culture's number format, so 2.5 may print as "2,5".
        /// </summary>
        public override string ToString()
        {
            return StringTable.GetString(177766) + Code
                + StringTable.GetString(177777) + TargetWeight.ToString()
                + StringTable.GetString(177806) + ActualWeight.ToString()
                + StringTable.GetString(177835) + RemainingWeight.ToString()
                + StringTable.GetString(177870) + BasicActualWeight.ToString();
        }
    }
}
