// Stand-in for the maker's ZenriVel.CommonControls library (not available): the text part of a tree view row.
namespace ZenriVel.CommonControls.TreeViewAdv.NodeControls;

using System.Reflection;

/// <summary>Shows, as the node's text, the public property named DataPropertyName of the node's Tag.</summary>
public class NodeTextBox : NodeControl
{
    public string DataPropertyName { get; set; } = "";

    internal string GetText(object? tag)
    {
        // The most derived declaration wins, so a property hidden with 'new' is not ambiguous.
        for (Type? type = tag?.GetType(); type != null; type = type.BaseType)
        {
            PropertyInfo? property = type.GetProperty(DataPropertyName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            if (property != null)
            {
                return property.GetValue(tag)?.ToString() ?? "";
            }
        }

        return "";
    }
}
