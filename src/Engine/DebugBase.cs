/*
 * Abstract base with three constructors taking nothing, a preset, or a display name and a preset.
 */
namespace Engine
{
    public abstract class DebugBase
    {
        public DebugBase()
        {
        }

        public DebugBase(int preset)
        {
        }

        public DebugBase(string classDisplayName, int preset)
        {
        }

        
    }
}
