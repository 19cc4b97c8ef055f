// Replacement for the MoreMountains inspector attributes, written from the game's calls (not the vendor's code).
using System;
using UnityEngine;

namespace MoreMountains.Tools
{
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
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class MMConditionAttribute : PropertyAttribute
    {
        public string ConditionBoolean; public bool Hidden;
        public MMConditionAttribute(string conditionBoolean, bool hideInInspector = false) { ConditionBoolean = conditionBoolean; Hidden = hideInInspector; }
    }
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class MMEnumConditionAttribute : PropertyAttribute
    {
        public string ConditionEnum; public bool Hidden; public int[] Values;
        public MMEnumConditionAttribute(string conditionEnum, params int[] enumValues) { ConditionEnum = conditionEnum; Values = enumValues; }
    }
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class MMInformationAttribute : PropertyAttribute
    {
        public enum InformationType { Error, Info, None, Warning }
        public MMInformationAttribute(string message, InformationType type, bool messageAfterProperty) { }
    }
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class MMHiddenAttribute : PropertyAttribute { }
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class MMLabelAttribute : PropertyAttribute { public MMLabelAttribute(string label) { } }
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
