/*
 * Attribute that tags one property with a description string and a flag for publishing to third
 * parties; the one-argument constructor chains to the two-argument one with the flag false.
 */
using System;

namespace Ixvoto.DataAcquisition.Common.GUIBinding
{
    /// <summary>
    /// Only one instance is allowed per property, and overriding properties in derived classes do
    /// not pick it up through inheritance.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public sealed class BindToGUIAttribute : Attribute
    {
        private string m_description;
        private bool m_publishTo3rdParty;
        public BindToGUIAttribute(string description) :
            this(description, false)
        {}
        public BindToGUIAttribute(string description, bool publishTo3rdParty)
        {
            // The description is stored as given, with no check for null or empty.
            Description = description;
            PublishTo3rdParty = publishTo3rdParty;
        }
        public string Description
        {
            get { return m_description; }
            set { m_description = value; }
        }
        public bool PublishTo3rdParty
        {
            get { return m_publishTo3rdParty; }
            set { m_publishTo3rdParty = value; }
        }
    }
}
