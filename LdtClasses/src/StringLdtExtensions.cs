/*
 * String helpers for raw LDT lines and date values.
 */
namespace LdtClasses
{
    public static class StringLdtExtensions
    {
        public static bool IsFieldOf(this string item, LdtField fieldId)
        {
            // The length check keeps Substring from throwing on lines too short to hold a field
            // code.
            return item.Length >= 7 && item.Substring(3, 4) == $"{fieldId}";
        }

        public static string FormatDate(this string item, LdtVersion version)
        {
            // For "12345678", Ldt1014_01 gives "78.56.1234", while other versions give
            // "12.34.5678".
            if (version == LdtVersion.Ldt1014_01)
            {
                return $"{item.Substring(6, 2)}.{item.Substring(4, 2)}.{item.Substring(0, 4)}";
            }
            else
            {
                return item.Insert(4, ".").Insert(2, ".");
            }

        }
    }
}
