// Stand-in for RocketApp.Attributes.SingletonAttribute of the RocketApp library, which can't be had.
using System;

namespace RocketApp.Attributes
{
    /// <summary>
    /// The bootstrapper registers the class as a singleton in its container.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class SingletonAttribute : Attribute
    {
    }
}
