/*
 * Declares the empty internal class Tables in CbManager7.Handlers.
 */
namespace CbManager7.Handlers
{
    class Tables
    {
    }
}
