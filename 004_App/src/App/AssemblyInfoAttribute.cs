/*
 * Defines an attribute whose constructor accepts a string and keeps nothing.
 */
namespace App {
    class AssemblyInfoAttribute : System.Attribute
    {
        public AssemblyInfoAttribute(string str) : base()
        {
        }
    }
}
