/*
 * Three kinds valued 1 to 3, so a default zero matches no member.
 */
namespace App
{
    internal enum ComponentKind
    {
        First = 1,

        Second,

        Third
    }
}
