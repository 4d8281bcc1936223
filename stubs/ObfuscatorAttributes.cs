// Stand-in for the obfuscator's attributes (OPS.Obfuscator.Attribute), which no registry serves
// here. They are markers only: nothing reads them and no obfuscation takes place.
using System;

namespace OPS.Obfuscator.Attribute
{
    [AttributeUsage(AttributeTargets.All)]
    public class DoNotObfuscateClassAttribute : System.Attribute
    {
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class NotObfuscatedCauseAttribute : System.Attribute
    {
        public NotObfuscatedCauseAttribute(string cause)
        {
        }
    }
}
