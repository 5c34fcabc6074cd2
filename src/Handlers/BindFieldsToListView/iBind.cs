/*
 * Declares a single contract: one parameterless void method, setBindField.
 */
namespace CbManager7.Handlers.BindFieldsToListView
{
    interface iBind   
    {
        void setBindField();
    }
}
