/*
 * Collects the public properties of T that carry a BindToGUIAttribute with PublishTo3rdParty set
 * into a numbered list of option items, and writes the chosen option values back onto an instance
 * of T. The constructor keeps one such list as the skeleton, and InitValues builds a second,
 * separate list as the editable Options with every value false. SetOptions pairs the two lists by
 * Id, so Options must be assigned or initialized before it is called.
 */
namespace Ixvoto.DataAcquisition.DriverGenerator.GUI
{
	using System;
	using System.Collections.Generic;
	using System.Reflection;

	using Ixvoto.DataAcquisition.Common.GUIBinding;
	using Ixvoto.DataAcquisition.DriverGenerator.Common;

	/// <summary>
	/// Public options
	/// </summary>
	[Serializable]
    public class PublicOptions<T>
    {
        /// <summary>
        /// Create a <see cref="PublicOptions{T}"/>.
        /// </summary>
        public PublicOptions()
        {
	        skeleton = createSkeleton<T>();   
        }

	    private List<OptionItem> options;
	    private List<OptionItem> skeleton;

	    private static List<OptionItem> createSkeleton<C>()
	    {
	        // Ids count up from 0 across every matching attribute of every property, so the nth
	        // published attribute found gets Id n.
	        int optionId = 0;
	        List<OptionItem> res = new List<OptionItem>();
	        Type compType = typeof(C);
	        PropertyInfo[] props = compType.GetProperties();
	        foreach (PropertyInfo prop in props)
	        {
	            object[] atts = prop.GetCustomAttributes(typeof(BindToGUIAttribute), true);
	            foreach (object att in atts)
	            {
	                BindToGUIAttribute b2G = att as BindToGUIAttribute;
	                // Attributes not published to third parties produce no item and use up no Id.
	                if (b2G != null && b2G.PublishTo3rdParty)
	                {
	                    OptionItem item = new OptionItem();
	                    item.Id = optionId++;
	                    item.Description = b2G.Description;
	                    item.Value = false;
	                    item.LinkedProperty = prop;
	                    res.Add(item);
	                }
	            }
	        }
	        return res;
	    }
	    
	    /// <summary>
	    /// Init the options with their default values.
	    /// </summary>
	    public void InitValues()
	    {
			// Each call builds new items, so editing Options never changes the skeleton's items.
			options= createSkeleton<T>();
	    }

	    /// <summary>
	    /// Get or set the options.
	    /// </summary>
	    public List<OptionItem> Options
	    {
	        get { return options; }
	        set { options = value; }
	    }

	    private List<OptionItem> Skeleton
	    {
	        get { return skeleton; }
	        set { skeleton = value; }
	    }

	    /// <summary>
	    /// Set the configuration using options.
	    /// </summary>
	    public void SetOptions(T obj)
	    {
	        foreach (OptionItem newVal in Options)
	        {
	            foreach (OptionItem old in Skeleton)
	            {
	                // An option whose Id matches no skeleton item is skipped without notice.
	                if (newVal.Id == old.Id)
	                {
	                    // The value is written through reflection to the property linked in the
	                    // skeleton, so an option only needs a correct Id and Value.
	                    old.LinkedProperty.SetValue(obj, newVal.Value, null);
	                    break;
	                }
	            }
	        }
	    }
    }

    /// <summary>
	/// Public options
	/// </summary>
	[Serializable]
    public class CompilerOptions : PublicOptions<CompilerConfiguration>
    {
        /// <summary>
        /// Create a <see cref="CompilerOptions"/>.
        /// </summary>
        public CompilerOptions()
        {
        }
    }
}
