/*
 * Describes a named layout made of RegionGroup entries, with value-style equality, hashing,
 * copying and a text form. GetDescription joins the group names with the platform newline.
 * ToString includes that description after the name and the list, so it needs a non-null groups
 * list. Clone copies the list reference, leaving both layouts sharing one list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Resources;

namespace App.Settings;

internal sealed class ScreenLayout : IEquatable<ScreenLayout>
{
   private string name;
   private IReadOnlyList<RegionGroup> groups;

   public ScreenLayout(string name, IReadOnlyList<RegionGroup> groups)
   {
      this.name = name;
      this.groups = groups;
   }

   private ScreenLayout(ScreenLayout original)
   {
      name = original.name;
      groups = original.groups;
   }

   public string GetName()
   {
      return name;
   }

   public void SetName(string value)
   {
      name = value;
   }

   public IReadOnlyList<RegionGroup> GetGroups()
   {
      return groups;
   }

   public void SetGroups(IReadOnlyList<RegionGroup> value)
   {
      groups = value;
   }

   /// <summary>
   /// Groups named "Top" and "Bottom" give "Top", a newline, then "Bottom"; an empty list gives an
   /// empty string, and a null list makes Select throw.
   /// </summary>
   public string GetDescription()
   {
      return string.Join(Environment.NewLine, GetGroups().Select(group => group.GetName()));
   }

   public override string ToString()
   {
      var builder = new StringBuilder();
      builder.Append(LazyStringTable.GetString608());
      builder.Append(LazyStringTable.GetString603());
      if (PrintMembers(builder))
      {
         builder.Append(' ');
      }
      builder.Append('}');
      return builder.ToString();
   }

   private bool PrintMembers(StringBuilder builder)
   {
      RuntimeHelpers.EnsureSufficientExecutionStack();
      builder.Append(LazyStringTable.GetString609());
      builder.Append(GetName());
      builder.Append(LazyStringTable.GetString610());
      // Appends the list's own ToString result rather than the groups it holds.
      builder.Append(GetGroups());
      builder.Append(LazyStringTable.GetString611());
      builder.Append(GetDescription());
      return true;
   }

   public static bool operator ==(ScreenLayout left, ScreenLayout right)
   {
      return ReferenceEquals(left, right) || (left is not null && left.Equals(right));
   }

   public static bool operator !=(ScreenLayout left, ScreenLayout right)
   {
      return !(left == right);
   }

   public override int GetHashCode()
   {
      var hash = EqualityComparer<Type>.Default.GetHashCode(typeof(ScreenLayout));
      hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(name);
      // Hashing and equality use the list's own GetHashCode and Equals, so with List<T>, which
      // uses reference identity, two layouts holding equal groups in separate lists are unequal.
      return hash * -1521134295 + EqualityComparer<IReadOnlyList<RegionGroup>>.Default.GetHashCode(groups);
   }

   public override bool Equals(object obj)
   {
      return Equals(obj as ScreenLayout);
   }

   public bool Equals(ScreenLayout other)
   {
      return ReferenceEquals(this, other)
         || (other is not null
            && EqualityComparer<string>.Default.Equals(name, other.name)
            && EqualityComparer<IReadOnlyList<RegionGroup>>.Default.Equals(groups, other.groups));
   }

   /// <summary>
   /// The new layout and this one share the same groups list, so changes made to a mutable list
   /// show in both.
   /// </summary>
   public ScreenLayout Clone()
   {
      return new ScreenLayout(this);
   }

   public void Deconstruct(out string name, out IReadOnlyList<RegionGroup> groups)
   {
      name = GetName();
      groups = GetGroups();
   }
}
