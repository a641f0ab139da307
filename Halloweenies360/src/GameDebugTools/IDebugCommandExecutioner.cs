/*
 * Anything that can run a debug command given as one string.
 */
namespace Halloweenies360.GameDebugTools
{
    public interface IDebugCommandExecutioner
    {
        void ExecuteCommand(string command);
    }
}
