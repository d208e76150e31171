/*
 * Fills the public fields of a delegate type with delegates to methods found by metadata token in
 * this assembly's manifest module. The static constructor sets module before BindProxies can run.
 * BindProxies turns typeToken into a type token, and turns each public field's own token into a
 * method token. It then stores a delegate of that type in the field.
 */
using System;
using System.Reflection;

namespace ProxyDelegates
{
  internal class DelegateProxyBinder
  {
    internal static Module module;

    internal static void BindProxies(int typeToken)
    {
      Type type = DelegateProxyBinder.module.ResolveType(33554432 + typeToken);
      foreach (FieldInfo field in type.GetFields())
      {
        MethodInfo method = (MethodInfo) DelegateProxyBinder.module.ResolveMethod(field.MetadataToken + 100663296);
        // SetValue gets a null target, so each field must be static; CreateDelegate without a
        // target binds only to a static method.
        field.SetValue(null, Delegate.CreateDelegate(type, method));
      }
    }

    static DelegateProxyBinder()
    {
      DelegateProxyBinder.module = typeof (DelegateProxyBinder).Assembly.ManifestModule;
    }

    internal delegate void ObjectCallback(object o);
  }
}
