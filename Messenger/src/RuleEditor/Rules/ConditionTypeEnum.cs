/*
 * Lists three condition kinds: filename, file content, or a single content line.
 */
namespace Messenger.RuleEditor.Rules
{
    public enum ConditionTypeEnum
    {
        Filename,
        FileContent,
        FileContentLine
    }
}
