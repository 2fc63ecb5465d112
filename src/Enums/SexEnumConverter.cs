/*
 * Turns Sex values into resource display text: Male and Female map to their resource strings, and
 * any other value yields String.Empty.
 */
using System;
using Utilities.Converters;

namespace DataAccess.Enums
{
	public class SexEnumConverter : BasicEnumConverter<SexEnumConverter, Sex>
	{
		public override string ConvertToString(Sex value)
		{
			switch (value)
			{
				case Sex.Male:
					return DataAccess.Properties.Resources.Sex_MaleText;
				case Sex.Female:
					return  DataAccess.Properties.Resources.Sex_FemaleText;
                default:
                    return String.Empty;
			}
		}
	}
}
