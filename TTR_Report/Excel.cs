/*
 * Declares the Excel automation interfaces this program uses, so that border weight and colour,
 * cell interior colour and page centring can be reached on an Excel object through late-bound COM
 * calls. Each interface is a ComImport dispatch interface, so every accessor call goes through
 * IDispatch using its DispId rather than its name or position. Because of TypeIdentifier and the
 * Guid, the runtime can treat each interface as the same type as an Excel interface with that GUID
 * declared elsewhere. That lets only the members listed here be declared.
 */
namespace Microsoft.Office.Interop.Excel
{
    #region Borders

    /// <summary>
    /// Single border line of a range; only Weight is declared, and it is reached by indexing a
    /// Borders collection.
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("00020854-0000-0000-C000-000000000046")]
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface Border
    {
        /// <summary>
        /// The value is typed object because it travels as a VARIANT, so callers pass and receive
        /// boxed values and must convert what they read.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(120)]
        object Weight
        {
            // MarshalAs Struct on an object return marshals the result as a VARIANT; the DispId
            // repeated here must equal the property's, or get and set would address different
            // members.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(120)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;

            // The setter takes an [In] VARIANT, so any boxed value compiles, and a value Excel
            // rejects fails only inside the COM call.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(120)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
    }


    /// <summary>
    /// Border collection of a range; IEnumerable lets it be walked with foreach, and the indexer
    /// returns one Border per XlBordersIndex value.
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("00020855-0000-0000-C000-000000000046")]
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface Borders : System.Collections.IEnumerable
    {


        /// <summary>
        /// Setting Color here applies one VARIANT colour value to the collection as a whole,
        /// instead of to one border fetched through the indexer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(99)]
        object Color
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(99)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(99)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
        /// <summary>
        /// DispId 0 is the default member of an IDispatch object, and IndexerName "_Default" gives
        /// the C# indexer that same name; the result is marshalled as an interface pointer and
        /// wrapped as Border.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerNameAttribute("_Default")]
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        Border this[[System.Runtime.InteropServices.In()] XlBordersIndex Index]
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }
    #endregion

    #region Interior

    /// <summary>
    /// Cell fill of a range; only Color is declared, so other interior settings cannot be reached
    /// through this interface.
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("00020870-0000-0000-C000-000000000046")]
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface Interior
    {

        /// <summary>
        /// DispId 99 is the same id as Borders.Color, but each interface has its own dispatch
        /// table, so the two do not clash.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(99)]
        object Color
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(99)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(99)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
    }

    #endregion

    #region PageSetup

    /// <summary>
    /// Print layout settings of a sheet, reduced to the two centring flags.
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("000208B4-0000-0000-C000-000000000046")]
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface PageSetup
    {
        /// <summary>
        /// Typed bool rather than object, so reads give true or false directly and no cast is
        /// needed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1005)]
        bool CenterHorizontally
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1005)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1005)]
            set;
        }
        /// <summary>
        /// DispIds 1005 and 1006 must stay distinct and each accessor must repeat its property's
        /// id, otherwise one flag would read or write the other.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1006)]
        bool CenterVertically
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1006)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1006)]
            set;

        }
    }

    #endregion
}
