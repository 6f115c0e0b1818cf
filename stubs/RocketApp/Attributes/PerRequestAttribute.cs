// Stand-in for RocketApp.Attributes.PerRequestAttribute of the RocketApp library, which can't be had.
using System;

namespace RocketApp.Attributes
{
    /// <summary>
    /// The bootstrapper registers the class in its container with a new instance for each request.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class PerRequestAttribute : Attribute
    {
    }
}
