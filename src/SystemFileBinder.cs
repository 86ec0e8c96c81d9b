using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace FOSDET
{
    /// <summary>
    /// Lets a system file bring back only the types a saved system is built from, so that
    /// loading a file from another party creates no other objects.
    /// </summary>
    public class SystemFileBinder : SerializationBinder
    {
        /// <summary>
        /// Returns the named type where it is one of this program's or the list of optional
        /// components; refuses any other.
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName)
        {
            Type type = typeof(FOCSystem).Assembly.GetType(typeName);
            if (type == null && typeName == typeof(List<OptionalComponent>).FullName)
                type = typeof(List<OptionalComponent>);
            if (type == null)
                throw new SerializationException("A system file holds no " + typeName + ".");
            return type;
        }
    }
}
