/*
 * A UserControl base class with three dependency properties: a bool flag that defaults to true, an
 * IntelligentInstructionTypeEnum that defaults to None, and an untyped object that defaults to
 * null. Each CLR wrapper only calls GetValue or SetValue, so bindings, styles and code all read
 * and write the same stored value.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
	public class CompButtonBase : UserControl
	{
		/// <summary>
		/// 是否显示智能指令
		/// </summary>
		public static readonly DependencyProperty IntelligentInstructionVisibleProperty =
			DependencyProperty.Register(nameof(IntelligentInstructionVisible), typeof(bool), typeof(CompButtonBase),
				new PropertyMetadata(true));
		/// <summary>
		/// 业务类型
		/// </summary>
		public static readonly DependencyProperty BusinessTypeProperty =
			DependencyProperty.Register(nameof(BusinessType), typeof(IntelligentInstructionTypeEnum), typeof(CompButtonBase),
				new PropertyMetadata(IntelligentInstructionTypeEnum.None));
		/// <summary>
		/// 执行指令
		/// </summary>
		public static readonly DependencyProperty ResultObjProperty =
			DependencyProperty.Register(nameof(ResultObj), typeof(object), typeof(CompButtonBase),
				new PropertyMetadata(null));
		/// <summary>
		/// 是否显示智能指令
		/// </summary>
		public bool IntelligentInstructionVisible
		{
			get
			{
				// The unboxing cast cannot meet null, because the property is registered as bool
				// with a default of true.
				return (bool)GetValue(IntelligentInstructionVisibleProperty);
			}
			set
			{
				SetValue(IntelligentInstructionVisibleProperty, value);
			}
		}
		/// <summary>
		/// 业务类型
		/// </summary>
		public IntelligentInstructionTypeEnum BusinessType
		{
			get
			{
				return (IntelligentInstructionTypeEnum)GetValue(BusinessTypeProperty);
			}
			set
			{
				SetValue(BusinessTypeProperty, value);
			}
		}
		/// <summary>
		/// 执行指令
		/// </summary>
		public object ResultObj
		{
			get
			{
				// There is no cast here because the property is registered as object, so any
				// value, including null, comes back as it was set.
				return GetValue(ResultObjProperty);
			}
			set
			{
				SetValue(ResultObjProperty, value);
			}
		}
	}
}
