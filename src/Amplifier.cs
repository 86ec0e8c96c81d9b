using System;

namespace FOSDET
{
    /// <summary>
    /// A fiber optic amplifier. Implements OptionalComponent.
    /// </summary>
    [Serializable]
    public abstract class Amplifier : OptionalComponent
    {
    }
}
