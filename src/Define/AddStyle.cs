/*
 * Three named values, numbered in declaration order: ANone 0, AAdd 1, AOr 2.
 */
namespace CbManager7.Define
{
    public enum AddStyle
    {
        ANone,
        AAdd,
        AOr
    }
}
