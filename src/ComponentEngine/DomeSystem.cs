/*
 * Base system class whose virtual Update does nothing until it is overridden.
 */
namespace ComponentEngine
{
    public class DomeSystem
    {
        public DomeSystem()
        {
        }

        public virtual void Update()
        {
        }
    }
}
