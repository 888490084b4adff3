using System;
using Timeline.Model;

namespace Rules
{
    /// <summary>
    /// MVVM Model of a rule definition.
    /// </summary>
    class RuleDefinition : BasePropertyChanged
    {
        private RuleEffect inEffect;
        private ComparisonType inComparison;
        private RuleTarget inTarget;
        private string inTestValue;

        /// <summary>
        /// Effect of the rule
        /// </summary>
        public RuleEffect Effect
        {
            get { return inEffect; }
            set
            {
                // Raises PropertyChanged only when the effect actually differs, so assigning the
                // current value again is silent.
                if (inEffect != value)
                {
                    inEffect = value;
                    OnPropertyChanged(nameof(Effect));
                }
            }
        }

        /// <summary>
        /// Comparison operator to use to check value
        /// </summary>
        public ComparisonType Comparison
        {
            get { return inComparison; }
            set
            {
                if (inComparison != value)
                {
                    inComparison = value;
                    OnPropertyChanged(nameof(Comparison));
                }
            }
        }
        /// <summary>
        /// Target property of comparison
        /// </summary>
        public RuleTarget Target
        {
            get { return inTarget; }
            set
            {
                if (inTarget != value)
                {
                    inTarget = value;
                    OnPropertyChanged(nameof(Target));
                }
            }
        }
        /// <summary>
        /// Value to compare to
        /// </summary>
        public string TestValue
        {
            get { return inTestValue; }
            set
            {
                // String != compares content, so assigning an equal string raises no notification.
                if (inTestValue != value)
                {
                    inTestValue = value;
                    OnPropertyChanged(nameof(TestValue));
                }
            }
        }

        /// <summary>
        /// Default ctor
        /// </summary>
        public RuleDefinition()
        {
            // A new rule includes by default, and its test value starts empty rather than null.
            Effect = RuleEffect.Include;
            TestValue = string.Empty;
        }
    }
}
