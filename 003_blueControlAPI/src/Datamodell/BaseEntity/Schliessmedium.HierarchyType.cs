/*
 * Lists three hierarchy kinds for Schliessmedium, with explicit values 0, 1 and 2.
 */
namespace blueControlAPI.Datamodell.BaseEntity;

partial class Schliessmedium
{
    public enum HierarchyType { Schliessmedium=0, Scs=1, FaM=2 }
}
