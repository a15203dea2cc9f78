/*
 * Binds a creatable COM coclass that implements IGenreCollection with one indexed getter.
 */
namespace GeoFrameworkLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), Guid("1E31E42A-67A5-4DD5-84FA-403FF0BC434F"), ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class GenreCollectionClass : IGenreCollection, GenreCollection
    {
        /// <summary>
        /// The int index is passed by value, and the item comes back as an IDispatch object.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetAt(int index);
    }
}
