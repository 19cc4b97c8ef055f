// Replacement for the MoreMountains inspector attributes, written from the game's calls (not the vendor's code).
using System;
using UnityEngine;

namespace MoreMountains.Tools
{
    /// <summary>
    /// Without drawers in this stub, Unity shows these fields plainly; MoreMountains draws groups,
    /// buttons and read-only fields.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = true)]
    public class MMInspectorGroupAttribute : PropertyAttribute
    {
        public string GroupName; public bool GroupAllFieldsUntilNextGroupAttribute; public int GroupColorIndex; public bool RequiresSetup; public bool ClosedByDefault;
        public MMInspectorGroupAttribute(string groupName, bool groupAllFieldsUntilNextGroupAttribute = false, int groupColorIndex = 24, bool requiresSetup = false, bool closedByDefault = false)
        { GroupName = groupName; GroupAllFieldsUntilNextGroupAttribute = groupAllFieldsUntilNextGroupAttribute; GroupColorIndex = groupColorIndex; RequiresSetup = requiresSetup; ClosedByDefault = closedByDefault; }
    }
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = true)]
    public class MMInspectorButtonAttribute : PropertyAttribute
    {
        public readonly string MethodName;
        public MMInspectorButtonAttribute(string methodName) { MethodName = methodName; }
    }
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class MMReadOnlyAttribute : PropertyAttribute { }
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class MMVectorAttribute : PropertyAttribute
    {
        public readonly string[] Labels;
        public MMVectorAttribute(params string[] labels) { Labels = labels; }
    }
}

namespace MoreMountains.Feedbacks
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class MMFReadOnlyAttribute : PropertyAttribute { }
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = true)]
    public class MMFInspectorButtonAttribute : PropertyAttribute
    {
        public readonly string MethodName;
        public MMFInspectorButtonAttribute(string methodName) { MethodName = methodName; }
    }
}
