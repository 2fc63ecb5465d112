// Stand-in for the SubSonic ORM, written for this project from its callers.
// Attributes that the entity classes put on their properties.
using System;

namespace SubSonic.SqlGeneration.Schema
{
	/// <summary>The property is not a column: it is never read from or written to the database.</summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class SubSonicIgnoreAttribute : Attribute
	{
	}

	/// <summary>The property holds the primary key.</summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class SubSonicPrimaryKeyAttribute : Attribute
	{
	}

	/// <summary>Maximum length of a string column.</summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class SubSonicStringLengthAttribute : Attribute
	{
		public SubSonicStringLengthAttribute(int length)
		{
			Length = length;
		}

		public int Length { get; private set; }
	}

	/// <summary>The string column accepts NULL.</summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class SubSonicNullStringAttribute : Attribute
	{
	}

	/// <summary>The string column is a long text.</summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class SubSonicLongStringAttribute : Attribute
	{
	}
}
