/*
 * Rebuilds objects from a length-prefixed record format held in memory as a run of ints. Each
 * record starts with a length and a type id. ParseLayout splits off one record, and ReadObject
 * turns it into a value by switching on the category that BinarizationOfflineReflection assigns to
 * the type id. Arrays, lists, dictionaries and plain objects recurse: each element or property is
 * its own nested record, read by a fresh reader. Strings, lists and dictionaries are first read as
 * arrays by temporarily swapping the reader's type id, then converted. ParseLayout must run before
 * ReadObject, because it fills the fields that ReadObject uses.
 */
using System;
using System.Collections.Generic;

namespace BinaryConversion
{ 
    /// <summary>
    /// Holds one record's bounds as raw pointers, so the buffer behind them must stay valid and
    /// unmoved while this reader, or any reader built from it, is in use. A zero-initialized value
    /// describes no record until ParseLayout is called.
    /// </summary>
    struct BinaryObjectReader
    {
    #region Fields
        /// <summary>
        /// First int after the record's type id, set by ParseLayout.
        /// </summary>
        unsafe int* _dataStart;
        /// <summary>
        /// Counts ints, not bytes, from _dataStart to the record's end, because all pointer
        /// arithmetic here is on int*.
        /// </summary>
        uint _dataLength;
        /// <summary>
        /// ReadString, ReadDictionary and ReadList overwrite this through ReadContext to choose
        /// which type ReadArray validates and constructs.
        /// </summary>
        uint _typeId;
        
        public uint ReadContext
        {
            get { return _typeId; }
            set { _typeId = value; }
        }
    #endregion

        /// <summary>
        /// Skips skipCount records, then reads the header of the next one and returns a pointer
        /// just past that record. A length is counted in ints from the start of its own length
        /// field. For example, a length of 6 at p gives end = p + 6; _dataStart is the int after
        /// the type id, and _dataLength is what remains up to p + 6. ReadVarInt gets the cursor's
        /// address so it can move the cursor past each value it reads.
        /// </summary>
        internal unsafe int* ParseLayout(int* position,
                                         int skipCount)
        {
            int* end = position;

            while (skipCount > 0)
            {
                // Adds the length to the record's start rather than to the cursor, which has
                // already moved past the length field.
                end += VarIntEncoder.ReadVarInt(&position);
                position = end;
                skipCount--;
            }

            end +=
                VarIntEncoder.ReadVarInt(&position);
            uint typeId = VarIntEncoder.ReadVarInt(&position);

            _typeId = typeId;
            _dataStart = position;
            // When the declared length is shorter than the header, this difference is negative and
            // the cast wraps it. Callers detect that case by comparing _dataStart with the
            // returned end.
            _dataLength = (uint)(end - _dataStart);

            return end;
        }

        /// <summary>
        /// Null records, enums, value types, strings and types return at once. Arrays,
        /// dictionaries, lists and default objects are built first. Any ints left before the
        /// record's end are then read as property records, and each value is assigned to the new
        /// object. An unknown type id yields null, while an unlisted category throws.
        /// </summary>
        internal unsafe object ReadObject()
        {
            int* position = _dataStart;
            int* end = _dataStart + 
                _dataLength;
            
            //Check if the TypeId is an existing one
            if (!Ixvoto.DataAcquisition.Engine.Binarization.BinarizationOfflineReflection.ContainsTypeId(_typeId))
            {
                return null;
            }

            object result = null;

            switch (Ixvoto.DataAcquisition.Engine.Binarization.BinarizationOfflineReflection.GetTypeCategory(_typeId))
            {
                case Ixvoto.DataAcquisition.Engine.Binarization.BinarizationCategory.NullObject:
                    return ReadNullObject();
                case Ixvoto.DataAcquisition.Engine.Binarization.BinarizationCategory.Enum:
                    Type enumType = Ixvoto.DataAcquisition.Engine.Binarization.BinarizationOfflineReflection.GetType(_typeId);
                    return ValueBinaryConverter.ReadEnum(position, enumType);
                case Ixvoto.DataAcquisition.Engine.Binarization.BinarizationCategory.ValueType:
                    return ValueBinaryConverter.ReadValue(position, _typeId);
                case Ixvoto.DataAcquisition.Engine.Binarization.BinarizationCategory.String:
                    return ReadString();
                case Ixvoto.DataAcquisition.Engine.Binarization.BinarizationCategory.Type:
                    return ReadType();
                case Ixvoto.DataAcquisition.Engine.Binarization.BinarizationCategory.Array:
                    // ReadArray returns the cursor after its last element, so anything between
                    // there and end is read as properties of the array object.
                    position = ReadArray(ref result, position);
                    break;
                case Ixvoto.DataAcquisition.Engine.Binarization.BinarizationCategory.IDictionary:
                    position = ReadDictionary(ref result, position);
                    break;
                case Ixvoto.DataAcquisition.Engine.Binarization.BinarizationCategory.IList:
                    position = ReadList(ref result, position);
                    break;
                case Ixvoto.DataAcquisition.Engine.Binarization.BinarizationCategory.DefaultObject:
                    result = CreateDefaultObject(_typeId);
                    break;
                default:
                    throw new Exception("Un supported object type");
            }

            // With no object to assign to, any remaining property records are left unread.
            if (result == null)
                return null;

            while (position < end)
            {
                // Each property record is a property id followed by a complete nested record with
                // its own length and type id.
                uint propertyId = VarIntEncoder.ReadVarInt(
                    &position);
                
                BinaryObjectReader childReader;
                childReader = new BinaryObjectReader();

                position =
                    childReader.ParseLayout(position, 0);

                // Rejects a child that runs past this record's end, or whose header is longer than
                // its declared length.
                if (position > end || childReader._dataStart > position)
                {
                    throw new Exception("Failed at ReadObject");
                }

                object childValue = childReader.ReadObject();
                // The assignment is looked up by this record's type id together with the property
                // id.
                bool propertySet =
                    SetProperty(_typeId, result, childValue, propertyId);
            }

            return result;
        }

        // Given two arrays of the same length <paramref name="counters"/>
        // and <paramref name="limits"/> in which valeus of the 
        // first array range between 0 and the correlated value with the same 
        // index in the secon one, the method add one to the 
        // first array until the limits are reached. When the counting reach the last
        // value the limits stops in all previous levels and the return value is true.
        internal static bool IncrementIndex(int[] counters, 
                                            int[] limits, int count)
        {
            // Counter 0 moves fastest, like the units digit of an odometer, and carries move
            // toward higher levels. With limits {2, 3}, counters {1, 0} become {0, 1} and false is
            // returned. Counters {1, 2} become {0, 3} and true is returned, because the last level
            // reached its limit.
            counters[0]++;
            for (int level = 0; level < count; level++)
            {
                if (counters[level] >= limits[level])
                {
                    if ((level + 1) < count)
                    {
                        counters[level] = 0;;
                        counters[level + 1]++;
                    }
                    else
                    {
                        // The last level has reached its limit, so every index combination has
                        // been visited. That counter is left at its limit.
                        return true;
                    }
                }
                else
                {
                    // No carry is needed, so the higher levels are left as they are.
                    break;
                }
            }

            return false;
        }

        // No validation is done, the data must be
        // valid with its corresponding type id 
        // i.e. the test goes outside.
        private unsafe object ReadString()
        {
            Object rawArray = null;

            // ReadArray validates and constructs from _typeId, so this fixed id decides which
            // array type the characters are read into. The result must be a char[] for the
            // conversion below.
            ReadContext = 0x68;
            
            int* position = _dataStart;
            
            position = 
            ReadArray(ref rawArray, position);

            ReadContext = 0x03;

            //Pasar de object a string, de modo que el cast se se haga bien
            char[] characters = rawArray as char[];
            // Any array type other than char[] yields null instead of a string.
            if (characters == null)
            {
                return null;
            }

            return new string(characters);
        }

        private unsafe object ReadType()
        {
            // The payload is read under a fixed value type id. It must box a uint, because
            // unboxing to uint throws InvalidCastException for any other boxed type.
            object boxedTypeId =
            ValueBinaryConverter.ReadValue(_dataStart,
            2);

            uint typeId = (uint)boxedTypeId;

            //Check if the TypeId is an existing one
            if (!Ixvoto.DataAcquisition.Engine.Binarization.BinarizationOfflineReflection.ContainsTypeId(typeId))
            {
                // An unknown type id gives null, as in ReadObject.
                return null;
            }

            Type type = Ixvoto.DataAcquisition.Engine.Binarization.BinarizationOfflineReflection.GetType(typeId);
            return type;
        }
        /// <summary>
        /// Reads the dimensions and the elements of an array of the current type id.
        /// </summary>
        /// <param name="array">An empy object that will keep the created array when 
        /// unbinarization is complete.</param>
        /// <param name="position"></param>
        /// <returns>The new position.</returns>
        private unsafe int* ReadArray(ref object array, int* position)
        {
            //Check if the TypeId is an existing one
            if (!Ixvoto.DataAcquisition.Engine.Binarization.BinarizationOfflineReflection.ContainsTypeId(_typeId))
                return null;

            // The checks below measure against this record's end, so sizes and element counts
            // larger than the ints left in the record throw.
            int* end = _dataStart + _dataLength;

            //La primera int determina el numero de dimensiones
            int dimensionCount =
                (int)(VarIntEncoder.ReadVarInt(&position));

            // Each dimension needs at least one int for its size, so a count above the ints
            // remaining is rejected before the arrays below are allocated.
            if (dimensionCount < 0 || position > end || dimensionCount > end - position)
            {
                throw new Exception("Failed at ReadArray");
            }

            //Cada dimension tiene un tamaño
            int[] limits = new int[dimensionCount];
            int[] lengths = new int[dimensionCount];
            int[] indices = new int[dimensionCount];
            // Product of all sizes. It stays 1 only when there are no dimensions.
            int totalCount = 1; 
            int dimension = 0;

            for (; dimension < dimensionCount; dimension++)
            {
                int size = (int)VarIntEncoder.ReadVarInt(&position);
                if (size < 0)
                {
                    throw new Exception("Failed at ReadArray");
                }
                // limits drives IncrementIndex and lengths goes to the constructor; both hold the
                // same sizes.
                limits[dimension] = size;
                lengths[dimension] = size;
                // checked makes an overflowing product throw OverflowException instead of
                // wrapping. For example, two sizes of 70000 each exceed int.MaxValue.
                totalCount = checked(totalCount * size);
                indices[dimension] = 0;
            }

            // Every element is a record of at least one int, so sizes 3 and 4 require at least 12
            // remaining ints.
            if (position > end || totalCount > end - position)
            {
                throw new Exception("Failed at ReadArray");
            }

            //Create the array
            array = CreateArray(_typeId, lengths);

            //Fill it
            System.Array target = (Array)array;

            //Fill the matrix with the values
            dimension = 0;
            // dimension is reused here as an element counter. Elements are stored with the first
            // index changing fastest, so a 2 by 3 array fills [0,0], [1,0], [0,1], [1,1], [0,2],
            // [1,2].
            for (; dimension < totalCount; dimension++)
            {
                BinaryObjectReader elementReader;
                //Problemas para inicilizar a 0 asique se hace asi.
                elementReader = new BinaryObjectReader();

                    // Each element is a complete record of its own, parsed and then read by a
                    // fresh reader.
                    position = elementReader.ParseLayout(position, 0);
                if (position > end || elementReader._dataStart > position)
                {
                    throw new Exception("Failed at ReadArray");
                }
                object element = elementReader.ReadObject();

                target.SetValue(element, indices);

                //Si hemos acabado salimos
                if (IncrementIndex(indices, limits, dimensionCount))
                {
                    // IncrementIndex reports the last element, which for non-zero sizes is also
                    // the loop's final pass.
                    break;
                }
            }

            return position;
        }

        /// <summary>
        /// Reads the entries as a two-dimensional object array under a fixed type id, then restores
        /// the record's id and creates the dictionary from it with no constructor arguments. Row i
        /// holds key i in column 0 and value i in column 1. Because ReadArray fills the first index
        /// fastest, all keys come before all values in the data. A duplicate key is logged as a
        /// major error and throws.
        /// </summary>
        private unsafe int* ReadDictionary(ref object dictionaryObject, int* position)
        {
            // Saved so the dictionary itself can be created from the record's own id after the
            // array has been read.
            uint savedContext = ReadContext;
            ReadContext = 0xCF;
            Object rawArray = null;
            position = ReadArray(ref rawArray, position);

            // Throws InvalidCastException if the array built under the swapped id is not
            // object[,].
            Object[,] pairs = (Object[,])rawArray;
    
            // Dimension of the object
            int pairCount = pairs.GetLength(0);

            //Create an IDictionary
            ReadContext = (uint)
                (savedContext);

            dictionaryObject = 
                CreateDefaultObject(ReadContext);


            System.Collections.IDictionary dictionary = 
                (System.Collections.IDictionary)dictionaryObject;

            // Fill it with values
            for (int index = 0; index < pairCount; index++)
            { 
                Object key = pairs[index, 0];
                Object entryValue = pairs[index, 1];
                
                if (!dictionary.Contains(key))
                    dictionary.Add(key, entryValue);
                else
                {
                    string message = Ixvoto.DataAcquisition.Common.EngineLogStrings.DeBinarizationError("Dictionaty", "can not add to dictionary duplicate Key");
                    Ixvoto.DataAcquisition.Common.EngineLog.AddMessage(Ixvoto.DataAcquisition.Common.EngineLogClass.MajorError, message);
                    throw new Exception(message);
                }
            }

            return position;
        }

        /// <summary>
        /// Follows the same pattern as ReadDictionary with a one-dimensional object array. The
        /// items are read first, then added in order to a list created from the record's own type
        /// id.
        /// </summary>
        private unsafe int* ReadList(ref object listObject, int* position)
        {
            uint savedContext = ReadContext;

            ReadContext = 0x6B;

            Object rawArray = null;

            position =
                ReadArray(ref rawArray, position);

            // Throws InvalidCastException if the array built under the swapped id is not object[].
            Object[] items = (Object[])rawArray;

            // Dimension of the object
            int itemCount = items.GetLength(0);

            //Create a list
            ReadContext =
                (uint)(savedContext);

            listObject = 
                CreateDefaultObject(ReadContext);


            System.Collections.IList list = 
                (System.Collections.IList)listObject;


            // Fill it with values
            for (int index = 0; index < itemCount; index++)
            {
                Object item = items[index];
                list.Add(item);
            }

            return position;
        }

        /// <summary>
        /// Constructs through BinarizationOfflineReflection with an empty lengths array, the form
        /// used for objects that are not arrays. Any failure throws with the same message
        /// CreateArray uses.
        /// </summary>
        private static Object CreateDefaultObject(uint typeId)
        {
            object result = null;
            if (!Ixvoto.DataAcquisition.Engine.Binarization.BinarizationOfflineReflection.InvokeConstructor(typeId,
                new int[0], out result))
            {
                throw new Exception("Failed at ReadArray");
            }

            return result;
        }

        /// <summary>
        /// Passes one length per dimension, so the constructor receives the size of each dimension.
        /// </summary>
        private static Object CreateArray(uint typeId, int[] lengths)
        {
            object result = null;
            if (!Ixvoto.DataAcquisition.Engine.Binarization.BinarizationOfflineReflection.InvokeConstructor(typeId,
                lengths, out result))
            {
                throw new Exception("Failed at ReadArray");
            }

            return result;
        }

        // Based on reflection for property
        private static bool SetProperty(uint ownerTypeId, Object owner, Object propertyValue, uint propertyId)
        {
            return Ixvoto.DataAcquisition.Engine.Binarization.BinarizationOfflineReflection.SetProperty(
                ownerTypeId, propertyId, owner, propertyValue);
        }

        /// <summary>
        /// Records of the null category carry no data, so the result is always null.
        /// </summary>
        private static Object ReadNullObject()
        {
            return null;
        }
    }
}
