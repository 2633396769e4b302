/*
 * Compares types by shape: by-ref, pointer and array types match only the same kind with
 * equivalent element types (arrays also need the same rank), and constructed generic types are
 * compared by their generic definitions, so List<int> matches List<string>.
 */
using System;

internal static class TypeComparer
{
    public static bool AreTypesEquivalent(Type type, Type typeb)
    {
        if (type == typeb)
        {
            return true;
        }
        if (type == null || typeb == null)
        {
            return false;
        }
        if (type.IsByRef)
        {
            return typeb.IsByRef && TypeComparer.AreTypesEquivalent(type.GetElementType(), typeb.GetElementType());
        }
        if (typeb.IsByRef)
        {
            return false;
        }
        if (type.IsPointer)
        {
            return typeb.IsPointer && TypeComparer.AreTypesEquivalent(type.GetElementType(), typeb.GetElementType());
        }
        if (typeb.IsPointer)
        {
            return false;
        }
        if (type.IsArray)
        {
            return typeb.IsArray && type.GetArrayRank() == typeb.GetArrayRank() && TypeComparer.AreTypesEquivalent(type.GetElementType(), typeb.GetElementType());
        }
        if (typeb.IsArray)
        {
            return false;
        }
        // Type arguments are dropped, not compared, so Dictionary<int,string> also matches
        // Dictionary<string,object>.
        if (type.IsGenericType && !type.IsGenericTypeDefinition)
        {
            type = type.GetGenericTypeDefinition();
        }
        if (typeb.IsGenericType && !typeb.IsGenericTypeDefinition)
        {
            typeb = typeb.GetGenericTypeDefinition();
        }
        return type == typeb;
    }
}
