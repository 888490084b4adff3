/*
 * Names a rule's effect, its kind of text comparison, and the value it targets.
 */
namespace Timeline.Model
{
    enum RuleEffect
    {
        Include,
        Exclude
    }

    enum ComparisonType
    {
        Equals,
        Contains,
        StartsWith,
        EndsWith
    }

    enum RuleTarget
    {
        ApplicationName,
        ApplicationFilePath,
        WindowTitle
    }
}
