/*
 * An empty manager: it holds no state and its constructor does nothing.
 */
namespace ComponentEngine
{
    public class BuffManager
    {
        public BuffManager()
        {

        }
    }
}
