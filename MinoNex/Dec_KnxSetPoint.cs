/*
 * The constructor gives the on and off states the same down-arrow picture, so the button looks
 * alike in both. It sets its values inside a suspended layout.
 */
using System.ComponentModel;
using FormsUtils;

namespace MinoNex
{
    /// <summary>
    /// Decrease variant of KnxSetPoint, the mirror of Inc_KnxSetPoint: Decrease direction and a
    /// default step of 0.5.
    /// </summary>
    [TypeConverter(typeof(PropertiesDeluxeTypeConverter))]
    public class Dec_KnxSetPoint : KnxSetPoint
    {
        public Dec_KnxSetPoint()
        {
            SuspendLayout();
            Text = "DECREASE";
            ImageOff = global::MinoNex.Properties.Resources.down_azzurro;
            ImageOn = global::MinoNex.Properties.Resources.down_azzurro;
            Name = "Dec_KnxSetPoint";
            DecimalStep = 0.5F;
            Direction = enumDirection.Decrease;
            ResumeLayout();
        }

        /// <summary>
        /// Redeclared with new to carry the ReadOnly attribute for the property grid. The accessors
        /// pass straight to the base, so code can still set the value, and a KnxSetPoint-typed
        /// reference reaches the base property directly.
        /// </summary>
        [PropertyOrder(3)]
        [ReadOnlyAttribute(true)]
        [GlobalizedPropertyAttribute(CategoryId = "KnxDataCategory", DisplayNameId = "Direction.DisplayName", DescriptionId = "Direction.Description")]
        public new enumDirection Direction
        {
            get
            {
                return base.Direction;
            }
            set
            {
                base.Direction = value;
            }
        }
    }
}
