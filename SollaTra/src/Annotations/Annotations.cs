using System;

namespace SollaTra.Annotations
{
    /// <summary>
    /// Kinds of implicit use of a symbol.
    /// </summary>
    [Flags]
    public enum ImplicitUseKindFlags
    {
        /// <summary>
        /// Default may reference members declared after it; it combines to 7 (1 | 2 | 4).
        /// </summary>
        Default = Access | Assign | InstantiatedWithFixedConstructorSignature,
        /// <summary>
        /// Values are powers of two so they can be combined as flags.
        /// </summary>
        Access = 1,
        Assign = 2,
        InstantiatedWithFixedConstructorSignature = 4,
        InstantiatedNoFixedConstructorSignature = 8
    }

    /// <summary>
    /// Targets of implicit use of a symbol.
    /// </summary>
    [Flags]
    public enum ImplicitUseTargetFlags
    {
        /// <summary>
        /// Default equals Itself, value 1.
        /// </summary>
        Default = Itself,
        Itself = 1,
        Members = 2,
        /// <summary>
        /// WithMembers combines to 3 (1 | 2).
        /// </summary>
        WithMembers = Itself | Members
    }
}
