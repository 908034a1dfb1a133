/*
 * Provides WPF value converters that bind enum-typed properties to the bool state of check boxes
 * and radio buttons, and a bool flag to a background brush. Each converter pairs Convert, which
 * maps the source value to the control, with ConvertBack, which maps the control's value back to
 * the source type; the converters share no state.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace IXDAZO.Helper
{
	/// <summary>
	/// 共通コンバータクラス
	/// </summary>
	class MyConverter
	{
		/// <summary>
		/// 共通コンバータクラス
		/// </summary>
		public MyConverter()
		{
		}
	}

	/// <summary>
	/// RadioButton用の Enum型-bool型コンバータ
	/// </summary>
	public class EnumBoolean2Converter : IValueConverter
	{
		/// <summary>
		/// RadioButton用の Enum型-bool型コンバータ
		/// </summary>
		public object Convert( object value, Type targetType, object parameter, System.Globalization.CultureInfo culture )
		{
			string parameterString = parameter as string;

			if ( parameterString  == null )
			{
				return DependencyProperty.UnsetValue;
			}

			// Values that match no named member, such as a number cast to the enum, give
			// UnsetValue instead of false.
			if ( Enum.IsDefined( value.GetType(), value ) == false )
			{
				return DependencyProperty.UnsetValue;
			}

			// Parses the parameter as a member name of the bound value's own enum type, so each
			// RadioButton passes its own member name; a value B with parameter "B" gives true, and
			// with "C" gives false.
			Object parameterValue = Enum.Parse( value.GetType(), parameterString  );

			return parameterValue.Equals( value );
		}
		/// <summary>
		/// RadioButton用の Enum型-bool型コンバータ(ConvertBack)
		/// </summary>
		public object ConvertBack( object value, Type targetType, object parameter, System.Globalization.CultureInfo culture )
		{
			string parameterString = parameter as string;

			// Unchecking a RadioButton sends false; returning UnsetValue leaves the source
			// unchanged, so only the button being checked writes its member.
			if ( parameterString == null || value.Equals( false ) == true )
			{
				return DependencyProperty.UnsetValue;
			}

			// targetType is the bound source property's enum type.
			return Enum.Parse( targetType, parameterString );
		}
	}

	/// <summary>
	/// Enum型-bool型コンバータ  記録開始方法
	/// </summary>
	public class EnumBooleanStartKindConverter : IValueConverter
	{
		/// <summary>
		/// Enum型-bool型コンバータ  記録開始方法
		/// </summary>
		public object Convert( object value, Type targetType, object parameter, System.Globalization.CultureInfo culture )
		{
			// An input already of type bool gives null; any other value is treated as
			// RecStartKindEnum.
			bool? inputBool = value as bool?;
			if ( inputBool != null )
			{
				return null;
			}
			else
			{
				RecStartKindEnum input = (RecStartKindEnum)value;
				// Every member other than Sokuji maps to true.
				return input != RecStartKindEnum.Sokuji;
			}
		}
		/// <summary>
		/// Enum型-bool型コンバータ(ConvertBack)   記録開始方法
		/// </summary>
		public object ConvertBack( object value, Type targetType, object parameter, System.Globalization.CultureInfo culture )
		{
			bool? inputFlag = value as bool?;

			// A null or non-bool value gives null.
			if ( inputFlag == null )
			{
				return null;
			}

			bool flag = (bool)inputFlag;
			// The inverse of Convert: true gives Yoyaku and false gives Sokuji.
			return flag == true ? RecStartKindEnum.Yoyaku : RecStartKindEnum.Sokuji;
		}
	}
	/// <summary>
	/// Enum型-bool型コンバータ  入出力フィルタ、運動操作記録有無
	/// </summary>
	public class EnumBooleanCheckConverter : IValueConverter
	{
		/// <summary>
		///  Enum型-bool型コンバータ  入出力フィルタ、運動操作記録有無
		/// </summary>
		public object Convert( object value, Type targetType, object parameter, System.Globalization.CultureInfo culture )
		{
			bool? inputBool = value as bool?;

			if ( inputBool != null )
			{
				return null;
			}
			else
			{
				RecCommonFlagEnum input = (RecCommonFlagEnum)value;
				// Only ON maps to true; any other member maps to false.
				return input == RecCommonFlagEnum.ON;
			}
		}
		/// <summary>
		/// Enum型-bool型コンバータ(ConvertBack)  入出力フィルタ、運動操作記録有無
		/// </summary>
		public object ConvertBack( object value, Type targetType, object parameter, System.Globalization.CultureInfo culture )
		{
			bool? inputFlag = value as bool?;

			if ( inputFlag == null )
			{
				return null;
			}

			bool flag = (bool)inputFlag;
			return flag == true ? RecCommonFlagEnum.ON : RecCommonFlagEnum.OFF;

		}
	}

	/// <summary>
	/// 設定可能な時刻項目の背景色編集
	/// </summary>
	public class BackgroundConverter : IValueConverter
	{
		/// <summary>
		/// 設定可能な時刻項目の背景色編集
		/// </summary>
		public object Convert( object value, Type targetType, object parameter, System.Globalization.CultureInfo culture )
		{
			bool? boolValue = value as bool?;

			SolidColorBrush result = new SolidColorBrush( Colors.Black );

			// A black brush is returned only for true; false, null or a non-bool value gives null,
			// leaving the background unset.
			return ( boolValue == true ) ? result : null;
		}
		/// <summary>
		/// 設定可能な時刻項目の背景色編集(ConvertBack)
		/// </summary>
		public object ConvertBack( object value, Type targetType, object parameter, System.Globalization.CultureInfo culture )
		{
			SolidColorBrush brush = value as SolidColorBrush;

			// Reports true when the brush colour is black, mirroring Convert.
			return brush.Color.Equals( Colors.Black );
		}
	}
}
