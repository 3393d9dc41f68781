using Brivitro.Classes;

namespace Brivitro.Tools
{
    /// <summary>
    /// Numbered headers of the documentation: chapter n for a module, n.m for its objects.
    /// </summary>
    public class DocHeaders
    {
        private int chapter;

        public DocHeaders(int chapter)
        {
            this.chapter = chapter;
        }

        /// <summary>
        /// e.g. "1. Sales".
        /// </summary>
        public string CreateModuleNameWithOrder(string moduleName)
        {
            return chapter + ". " + moduleName;
        }

        /// <summary>
        /// e.g. "1.2. orders"; the object type is not part of the header.
        /// </summary>
        public string CreateNameWithOrder(string name, int order, ObjectTypeEnum.ObjectType objectType)
        {
            return chapter + "." + order + ". " + name;
        }
    }
}
