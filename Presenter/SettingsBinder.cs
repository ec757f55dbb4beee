using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    /// <summary>
    /// Binder for reading the settings files. They may come from the all-users folder, which any
    /// user can write, so they may name only this program's own types, lists of them and the
    /// number format; any other type stops the read.
    /// </summary>
    internal sealed class SettingsBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            Type type = Type.GetType(typeName + ", " + assemblyName, true);
            Type held = type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)
                ? type.GetGenericArguments()[0] : type;
            if (held.Assembly != typeof(SettingsBinder).Assembly && type != typeof(NumberFormatInfo))
            {
                throw new SerializationException("Settings file names the type " + typeName);
            }
            return type;
        }
    }
}
