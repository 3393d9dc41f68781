/*
 * Holds the current licence level and the feature switches derived from it as static state shared
 * by the whole application. SetFunctionality records the level and sets all fourteen switches in
 * one step: false for FREE, true for any other level. Each switch can then be read or overwritten
 * through its own property. A later SetFunctionality call overwrites any switch changed by hand.
 */
using Brivitro.Classes;
using System;
using static Brivitro.Enums.LicenseTypeEnum;

namespace Brivitro.Enums
{
    class Licence
    {
        /// <summary>
        /// Until a setter or SetFunctionality runs, this holds the enum default 0, which matches
        /// neither FREE nor PRO.
        /// </summary>
        private static LicenseType licenseType;
        /// <summary>
        /// Every switch starts false, the same value a FREE licence gets from SetFunctionality.
        /// </summary>
        private static bool isProcedureDescriptionEditable;
        private static bool isProcedureParameterDescriptionEditable;
        private static bool isFunctionDescriptionEditable;
        private static bool isFunctionParameterDescriptionEditable;
        private static bool isTableRelationsDescriptionEditable;
        private static bool isTableConstraintsDescriptionEditable;
        private static bool isTableTriggersDescriptionEditable;
        private static bool isTableAddingUserRelationsEnabled;
        private static bool isTableAddingUserConstraintsEnabled;
        private static bool isTableColumnsNullableColumnVisible;
        private static bool isViewAddingUserRelationsEnabled;
        private static bool isViewAddingUserConstraintsEnabled;
        private static bool isViewColumnsNullableColumnVisible;
        private static bool areWordExportsEnable;

        /// <summary>
        /// Only FREE is tested explicitly, so PRO and any undefined value reach the else branch and
        /// turn every switch on. Each switch is written unconditionally, so calling this again
        /// resets all of them.
        /// </summary>
        public static void SetFunctionality(LicenseType Type)
        {
            licenseType = Type;
            // Both branches write the same fourteen properties. A switch added to only one branch
            // keeps whatever value it had from the previous call.
            if (Type == LicenseType.FREE) {
                AreWordExportsEnable = false;
                IsViewColumnsNullableColumnVisible = false;
                IsViewAddingUserConstraintsEnabled = false;
                IsViewAddingUserRelationsEnabled = false;
                IsTableColumnsNullableColumnVisible = false;
                IsTableConstraintsDescriptionEditable = false;
                IsTableRelationsDescriptionEditable = false;
                IsTableAddingUserConstraintsEnabled = false;
                IsTableAddingUserRelationsEnabled = false;
                IsTableTriggersDescriptionEditable = false;                
                IsFunctionParameterDescriptionEditable = false;
                IsFunctionDescriptionEditable = false;
                IsProcedureParameterDescriptionEditable = false;
                IsProcedureDescriptionEditable = false;                
            }
            else {
                AreWordExportsEnable = true;
                IsViewColumnsNullableColumnVisible = true;
                IsViewAddingUserConstraintsEnabled = true;
                IsViewAddingUserRelationsEnabled = true;
                IsTableColumnsNullableColumnVisible = true;
                IsTableConstraintsDescriptionEditable = true;
                IsTableRelationsDescriptionEditable = true;
                IsTableAddingUserConstraintsEnabled = true;
                IsTableAddingUserRelationsEnabled = true;
                IsTableTriggersDescriptionEditable = true;
                IsFunctionDescriptionEditable = true;
                IsFunctionParameterDescriptionEditable = true;
                IsProcedureParameterDescriptionEditable = true;
                IsProcedureDescriptionEditable = true;
            }
        }
        
        /// <summary>
        /// Setting this property changes only the stored level, not the switches; SetFunctionality
        /// is what keeps them in step.
        /// </summary>
        public static LicenseType LicenseType
        {
            get
            {
                return licenseType;
            }

            set
            {
                licenseType = value;
            }
        }

        /// <summary>
        /// This and each property below is a plain read and write of its backing field, with no
        /// check against the licence level. A single switch can therefore be overridden after
        /// SetFunctionality.
        /// </summary>
        public static bool IsProcedureDescriptionEditable
        {
            get
            {
                return isProcedureDescriptionEditable;
            }

            set
            {
                isProcedureDescriptionEditable = value;
            }
        }

        public static bool IsProcedureParameterDescriptionEditable
        {
            get
            {
                return isProcedureParameterDescriptionEditable;
            }

            set
            {
                isProcedureParameterDescriptionEditable = value;
            }
        }

        public static bool IsFunctionDescriptionEditable
        {
            get
            {
                return isFunctionDescriptionEditable;
            }

            set
            {
                isFunctionDescriptionEditable = value;
            }
        }

        public static bool IsFunctionParameterDescriptionEditable
        {
            get
            {
                return isFunctionParameterDescriptionEditable;
            }

            set
            {
                isFunctionParameterDescriptionEditable = value;
            }
        }

        public static bool IsTableRelationsDescriptionEditable
        {
            get
            {
                return isTableRelationsDescriptionEditable;
            }

            set
            {
                isTableRelationsDescriptionEditable = value;
            }
        }

        public static bool IsTableConstraintsDescriptionEditable
        {
            get
            {
                return isTableConstraintsDescriptionEditable;
            }

            set
            {
                isTableConstraintsDescriptionEditable = value;
            }
        }

        public static bool IsTableTriggersDescriptionEditable
        {
            get
            {
                return isTableTriggersDescriptionEditable;
            }

            set
            {
                isTableTriggersDescriptionEditable = value;
            }
        }

        /// <summary>
        /// Adding user relations and constraints is switched separately for tables and for views,
        /// but SetFunctionality sets all four together.
        /// </summary>
        public static bool IsTableAddingUserRelationsEnabled
        {
            get
            {
                return isTableAddingUserRelationsEnabled;
            }

            set
            {
                isTableAddingUserRelationsEnabled = value;
            }
        }

        public static bool IsTableAddingUserConstraintsEnabled
        {
            get
            {
                return isTableAddingUserConstraintsEnabled;
            }

            set
            {
                isTableAddingUserConstraintsEnabled = value;
            }
        }

        /// <summary>
        /// Nullable-column visibility for tables and for views are separate switches, though
        /// SetFunctionality always gives them the same value.
        /// </summary>
        public static bool IsTableColumnsNullableColumnVisible
        {
            get
            {
                return isTableColumnsNullableColumnVisible;
            }

            set
            {
                isTableColumnsNullableColumnVisible = value;
            }
        }

        public static bool IsViewAddingUserRelationsEnabled
        {
            get
            {
                return isViewAddingUserRelationsEnabled;
            }

            set
            {
                isViewAddingUserRelationsEnabled = value;
            }
        }

        public static bool IsViewAddingUserConstraintsEnabled
        {
            get
            {
                return isViewAddingUserConstraintsEnabled;
            }

            set
            {
                isViewAddingUserConstraintsEnabled = value;
            }
        }

        public static bool IsViewColumnsNullableColumnVisible
        {
            get
            {
                return isViewColumnsNullableColumnVisible;
            }

            set
            {
                isViewColumnsNullableColumnVisible = value;
            }
        }

        /// <summary>
        /// Like every other switch, this is true for every level except FREE.
        /// </summary>
        public static bool AreWordExportsEnable
        {
            get
            {
                return areWordExportsEnable;
            }

            set
            {
                areWordExportsEnable = value;
            }
        }
    }

}
