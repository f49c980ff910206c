/*
 * Property-level attribute that holds display metadata for a column (title, description, format,
 * sort settings and order); it only stores its constructor arguments and has no behaviour of its
 * own.
 */
using System.ComponentModel;

namespace Kelpie.Abstractions.Attributes;

[AttributeUsage(AttributeTargets.Property)]
[Description("Affichage")]
public class ColumnAttribute : Attribute
{
    /// <summary>
    /// Every argument is optional: a bare [Column] leaves the texts null, stays sortable and takes
    /// int.MaxValue as its order.
    /// </summary>
    public ColumnAttribute(string title = null,string description = null,string format = null,bool sortable = true,string sortProperty = null,int order = int.MaxValue)
    {
        Title = title;
        Description = description;
        Format = format;
        Sortable = sortable;
        SortProperty = sortProperty;
        Order = order;
    }
    public string Title { get; set; }
    public string Description { get; set; }
    public string Format { get; set; }
    
    public bool Sortable { get; set; }
    public string SortProperty { get; set; }
    public int Order { get; set; }
}
