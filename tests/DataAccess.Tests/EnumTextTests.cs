/*
 * Checks the display text that each enum's TypeDescriptor converter produces: members map to fixed
 * text, text maps back to a member, and numbers with no member map to an empty string. Each test
 * goes through the Text helper, so the results depend on the converter that each enum type has
 * registered.
 */
using System.ComponentModel;
using DataAccess.Enums;
using Xunit;

namespace DataAccess.Tests
{
	public class EnumTextTests
	{
		/// <summary>
		/// Looks up the converter by the static type T and not by the value's runtime type; for the
		/// enum arguments used here the two are the same.
		/// </summary>
		private static string Text<T>(T value)
		{
			return TypeDescriptor.GetConverter(typeof(T)).ConvertToString(value);
		}

		[Fact]
		public void EachEnumShowsItsResourceText()
		{
			Assert.Equal("Активен", Text(DeviceStatus.Active));
			Assert.Equal("Новое", Text(DeviceTaskStatus.New));
			// CanNotBeCalculated берёт текст статуса методики задания.
			Assert.Equal("Не может быть рассчитано", Text(DeviceTaskStatus.CanNotBeCalculated));
			Assert.Equal("Положительный", Text(DeviceTaskMethodicStatus.Green));
			Assert.Equal("Активна", Text(MethodicStatus.Active));
			Assert.Equal("Ошибка пробоотбора", Text(OrderRepeatReason.RepeatSelection));
			Assert.Equal("Перетест", Text(OrderStatus.Repeat));
			Assert.Equal("Ошибка выполнения", Text(ReadyDeviceTaskStatus.ErrorOnRun));
			// A member can have a blank display text, which gives the same result as a number with
			// no member in the last test.
			Assert.Equal("", Text(ReagentsState.MethodicNotPlaced));
			Assert.Equal("Установлены только реагенты", Text(ReagentsState.OnlyReagentsPlaced));
			Assert.Equal("Отклонён", Text(ResultStatus.Rejected));
			Assert.Equal("Утилизирована", Text(SerieStatus.Utilized));
			Assert.Equal("Женский", Text(Sex.Female));
			Assert.Equal("Изменение", Text(UserAction.Modify));
			Assert.Equal("Администратор", Text(UserRights.Admin));
			Assert.Equal("Результаты методики", Text(E_MatrixSourceType.MethodicResult));
		}

		[Fact]
		public void DisplayTextConvertsBackToItsMember()
		{
			// The expected value is an E_UserRights member, so the converter fetched for
			// UserRights must return that type for the boxed values to compare equal.
			Assert.Equal(E_UserRights.Admin, TypeDescriptor.GetConverter(typeof(UserRights)).ConvertFrom(Text(UserRights.Admin)));
			Assert.Equal(E_MatrixSourceType.CalculationFunction,
				TypeDescriptor.GetConverter(typeof(E_MatrixSourceType)).ConvertFrom(Text(E_MatrixSourceType.CalculationFunction)));
		}

		[Fact]
		public void ValueWithoutMemberShowsEmptyText()
		{
			// Each cast gives a number that, by the expected empty text, matches no member of its
			// enum; for example, 7 is not a Sex member.
			Assert.Equal("", Text((Sex)7));
			Assert.Equal("", Text((ReadyDeviceTaskStatus)1));
			Assert.Equal("", Text((UserRights)5));
		}
	}
}
