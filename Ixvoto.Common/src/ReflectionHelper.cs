/*
 * Small reflection utilities: creating an object through a parameterless constructor of any
 * visibility, testing whether a member or type carries an attribute, and listing a type's
 * base-class chain, which AssemblyHelper uses to find subclasses.
 */
using System;
using System.Collections.Generic;

using System.Reflection;

namespace Ixvoto.Common
{
    public class ReflectionHelper
    {
        #region Instances
        public static object CreateInstance(Type type)
        {
            // Non-public constructors are included, so a type with a private parameterless
            // constructor can still be created. BindingFlags.Instance leaves out static
            // constructors. A type has at most one parameterless instance constructor, so the
            // method either invokes it or throws.
            foreach (ConstructorInfo constructorInfo in type.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (constructorInfo.GetParameters().Length == 0)
                {
                    return constructorInfo.Invoke(null);
                }
            }

            throw new ArgumentException("Cannot create instance of " + type +
                                        ": it hasn't any parameterless constructor.",
                                        "type");
        }
        #endregion

        #region Attributes
        public static Boolean IsDecoratedWith(MemberInfo memberInfo, Type attributeType)
        {
            // IsSubclassOf is false for the type itself, so passing typeof(Attribute) throws
            // instead of matching every attribute.
            if (!attributeType.IsSubclassOf(typeof(Attribute)))
            {
                throw new ReflectionException("Invalid attribute type.", new ArgumentException("attributeType must be a subclass of the Attribute class."));
            }

            // With false, attributes inherited from base members are not read. An attribute whose
            // class derives from attributeType also counts as a match.
            foreach (object attribute in memberInfo.GetCustomAttributes(false))
            {
                if (attribute.GetType().Equals(attributeType) || attribute.GetType().IsSubclassOf(attributeType))
                {
                    return true;
                }
            }

            return false;
        }

        // This only deals with one attribute type.
        public static T IsDecoratedWith<T>(Type type)
            where T : Attribute
        {
            // Returns the first attribute assignable to T, subclasses included, or null when there
            // is none.
            foreach (object attribute in type.GetCustomAttributes(false))
            {
                if (attribute is T)
                {
                    return (T)attribute;
                }
            }
            return null;
        }
        #endregion

        /// <summary>
        /// It returns all the ancestors of the given type, from the first one to the last, 
        /// skipping the Object type. If the given type is Object, it returns an empty list, otherwise
        /// the list never empty.
        /// </summary>
        public static List<Type> Ancestors(Type type)
        {
            // For class B : A, the result is [B, A]. For an interface, BaseType is null, so the
            // result holds only the interface.
            List<Type> types = new List<Type>();

            Type t = type;
            while (t != null)
            {
                if (t != typeof(Object))
                {
                    types.Add(t);
                    t = t.BaseType;
                }
                else
                {
                    t = null;
                }
            }
            return types;
        }
    }
}
