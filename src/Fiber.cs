using System;

namespace FOSDET
{
    /// <summary>
    /// A fiber optic cable. Implements OptionalComponent.
    /// </summary>
    [Serializable]
    public abstract class Fiber : OptionalComponent
    {
    }
}
