namespace ValteTra.Core.Common
{
    public class EnumCodeWords
    {
        public const string CwPublickey = "SADLPUBKEY";
    }
}
