/*
 * Reads the map, name and visibility columns of a parameter-manager Excel sheet and builds a
 * MapStructure holding a map type, a dictionary of links between row ids, and optional vector
 * information. ExtractMapStructure picks a path by sheet version, and for 3.16 by the detected map
 * type. Each path gives ProcessMapStructure a row callback and an optional finalizer. These share
 * one aux object across all rows and fill the same links dictionary. ProcessMapStructure walks the
 * indexer column, stops at the first failing row, runs the finalizer, and then lets
 * CheckVectorInformation group item-prefixed map cells into vectors. Failures are reported through
 * AddNotification, and the extract methods then return null.
 */
using System;
using System.Collections.Generic;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.DataAcquisition.DriverGenerator.Common;
using Ixvoto.DataAcquisition.DriverGenerator.Excel;
using Ixvoto.Common;
using Support;

namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
  /// <summary>
  /// Processor subclass whose only per-call state is the flag set by ExtractMapStructure. A
  /// RowProcessor callback receives the sheet, the row's index text and parsed value, the shared
  /// links dictionary, and a ref aux object. It creates aux on its first call and reuses it on
  /// later rows, and it returns an Error to stop the walk or null to go on.
  /// </summary>
  public class MapStructureProcessor : Processor
  {
    //==[ Types ]================================================

    #region Events

    private delegate Error RowProcessor( ExcelSheet pmSheet, string index,
      uint indexAsUInt32,
      Dictionary<uint, uint> protectionLinks,
      ref object aux
    );

    /// <summary>
    /// Runs once, after every row succeeded, with the links and the final aux object, to make
    /// checks that need all rows at once; a non-null Error fails the whole extraction.
    /// </summary>
    private delegate Error AuxFinalizer( Dictionary<uint, uint> protectionLinks,
      object aux
    );

    #endregion

    //==[ Class members ]========================================

    #region Class members

    private static Pair<string, string[]>[] fixTimeParameters = new Pair<string, string[]>[ ]{
        new Pair<string,string[]>(
          StringTable.ReadString( 219655 ),
          new string[]{StringTable.ReadString( 219662 ),StringTable.ReadString( 219673 )}
        ),
        new Pair<string,string[]>(
          StringTable.ReadString( 219684 ),
          new string[]{StringTable.ReadString( 219691 ),StringTable.ReadString( 219702 )}
        ),
        new Pair<string,string[]>(
          StringTable.ReadString( 219713 ),
          new string[]{StringTable.ReadString( 219720 ),StringTable.ReadString( 219731 )}
        ),
        new Pair<string,string[]>(
          StringTable.ReadString( 219742 ),
          new string[]{StringTable.ReadString( 219749 ),StringTable.ReadString( 219760 )}
        ),
        new Pair<string,string[]>(
          StringTable.ReadString( 219771 ),
          new string[]{StringTable.ReadString( 219778 ),StringTable.ReadString( 219789 )}
        ),
        new Pair<string,string[]>(
          StringTable.ReadString( 219800 ),
          new string[]{StringTable.ReadString( 219807 ),StringTable.ReadString( 219818 )}
        ),
        new Pair<string,string[]>(
          StringTable.ReadString( 219829 ),
          new string[]{StringTable.ReadString( 219836 ),StringTable.ReadString( 219847 )}
        ),
        new Pair<string,string[]>(
          StringTable.ReadString( 219858 ),
          new string[]{StringTable.ReadString( 219865 ),StringTable.ReadString( 219876 )}
        ),
        new Pair<string,string[]>(
          StringTable.ReadString( 219887 ),
          new string[]{StringTable.ReadString( 219892 ),StringTable.ReadString( 219903 )}
        ),
        new Pair<string,string[]>(
          StringTable.ReadString( 219914 ),
          new string[]{StringTable.ReadString( 219919 ),StringTable.ReadString( 219930 )}
        ),
        new Pair<string,string[]>(
          StringTable.ReadString( 219941 ),
          new string[]{StringTable.ReadString( 219946 ),StringTable.ReadString( 219957 )}
        ),
        new Pair<string,string[]>(
          StringTable.ReadString( 219968 ),
          new string[]{StringTable.ReadString( 219973 ),StringTable.ReadString( 219984 )}
        ),
        new Pair<string,string[]>(
          StringTable.ReadString( 219995 ),
          new string[]{StringTable.ReadString( 220000 ),StringTable.ReadString( 220011 )}
        ),
        new Pair<string,string[]>(
          StringTable.ReadString( 220022 ),
          new string[]{StringTable.ReadString( 220027 ),StringTable.ReadString( 220038 )}
        ),
        new Pair<string,string[]>(
          StringTable.ReadString( 220049 ),
          new string[]{StringTable.ReadString( 220054 ),StringTable.ReadString( 220065 )}
        ),
        new Pair<string,string[]>(
          StringTable.ReadString( 220076 ),
          new string[]{StringTable.ReadString( 220081 ),StringTable.ReadString( 220092 )}
        ),
        new Pair<string,string[]>(
          StringTable.ReadString( 220103 ),
          new string[]{StringTable.ReadString( 220108 ),StringTable.ReadString( 220119 ),
            StringTable.ReadString( 220134 ),StringTable.ReadString( 220149 ),
            StringTable.ReadString( 220160 )}
        ),
        new Pair<string,string[]>(
          StringTable.ReadString( 220171 ),
          new string[]{StringTable.ReadString( 220176 ),StringTable.ReadString( 220187 ),
            StringTable.ReadString( 220202 ),StringTable.ReadString( 220217 ),
            StringTable.ReadString( 220228 )}
        ),
        new Pair<string,string[]>(
          StringTable.ReadString( 220239 ),
          new string[]{StringTable.ReadString( 220244 ),StringTable.ReadString( 220255 ),
            StringTable.ReadString( 220270 ),StringTable.ReadString( 220285 ),
            StringTable.ReadString( 220296 )}
        ),
        new Pair<string,string[]>(
          StringTable.ReadString( 220307 ),
          new string[]{StringTable.ReadString( 220312 ),StringTable.ReadString( 220323 ),
            StringTable.ReadString( 220338 ),StringTable.ReadString( 220353 ),
            StringTable.ReadString( 220364 )}
        ),
        new Pair<string,string[]>(
          StringTable.ReadString( 220375 ),
          new string[]{StringTable.ReadString( 220380 ),StringTable.ReadString( 220391 ),
            StringTable.ReadString( 220406 ),StringTable.ReadString( 220421 ),
            StringTable.ReadString( 220432 )}
        ),
        new Pair<string,string[]>(
          StringTable.ReadString( 220443 ),
          new string[]{StringTable.ReadString( 220448 ),StringTable.ReadString( 220459 ),
            StringTable.ReadString( 220474 ),StringTable.ReadString( 220489 ),
            StringTable.ReadString( 220500 )}
        ),
        new Pair<string,string[]>(
          StringTable.ReadString( 220511 ),
          new string[]{StringTable.ReadString( 220516 ),StringTable.ReadString( 220527 ),
            StringTable.ReadString( 220542 ),StringTable.ReadString( 220557 ),
            StringTable.ReadString( 220568 )}
        ),
        new Pair<string,string[]>(
          StringTable.ReadString( 220579 ),
          new string[]{StringTable.ReadString( 220584 ),StringTable.ReadString( 220599 ),
            StringTable.ReadString( 220618 ),StringTable.ReadString( 220637 ),
            StringTable.ReadString( 220652 )}
        )
      }
    ;

    #endregion

    //==[ Instance members ]=====================================

    #region Instance members

    /// <summary>
    /// Flag used to determine if it will fix the time/data parameters problem.
    /// </summary>
    bool fixTimeParametersProcessor = false;

    #endregion

    //==[ Construction ]=========================================

    #region Construction

    /// <summary>
    /// Initializes a new instance of the <see cref="MapStructureProcessor"/> class.
    /// </summary>
    //===========================================================
    public MapStructureProcessor( )
    {
    }

    #endregion

    //==[ Methods ]==============================================

    #region Methods

    //-----------------------------------------------------------
    public MapStructure ExtractMapStructure(
      ExcelSheet pmSheet,
      P0435Version version,
      bool fixTimeParametersMadness
    )
    //-----------------------------------------------------------
    {
      // Stored in the instance before dispatch because ValidateTimeAndDate reads it while rows are
      // processed. It only affects the 3.16 constant-map path, and it stays set after the call, so
      // each call must pass it again.
      fixTimeParametersProcessor = fixTimeParametersMadness;

      // Each version branch returns null on failure after adding notifications; any other version
      // value throws instead.
      switch( version )
      {
        case P0435Version.V3_16:
          return ExtractMapStructureV31_16( pmSheet );
        case P0435Version.V4_1:
          return ExtractMapStructureV4_1( pmSheet );
        default:
          throw new Exception("PM versions other that 3.16 and 4.1 are not supported");

      }
    }

    //-----------------------------------------------------------
    private bool ProcessMapStructure( ExcelSheet pmSheet,
      RowProcessor processRow,
      AuxFinalizer finalize,
      out Dictionary<uint, uint> protectionLinks,
      out Dictionary<uint, uint[]> vectorInfo
   )
    //-----------------------------------------------------------
    {
      //- Initialize out parameters
      //-------------------------------------------
      protectionLinks = null;
      // Both outs are set first so that every return leaves them defined; vectorInfo stays null
      // unless CheckVectorInformation finds item rows.
      vectorInfo = null;

      //- Load UIDs and indexs
      //------------------------------------------------------
      Dictionary<uint, string> uidsAndIndexs =
        new Dictionary<uint, string>( );

      // Created before any early return and handed to every callback and to the finalizer, which
      // add entries to it. After a failure, the caller may receive it empty or partly filled.
      protectionLinks = new Dictionary<uint, uint>( );

      // Holds the first failure, whether from parsing an index, from a row callback or from the
      // finalizer; the final branch uses it to choose between notifying and vector checking.
      Error error = null;

      //- Build searchables for all indexes (whe use all indexes becaue
      //- we need to detect PM with invalid data on the first time
      //-----------------------------------------------------------
      Notification notification = pmSheet.BuildFastRowSearch(
        ExcelResources.START_REGEX_INDEXES
      );

      // A notification that is not an error is still recorded, and processing continues.
      if( notification != null )
      {
        this.AddNotification( notification );

        if( notification.IsError )
        {
          //- Return and stop processing
          return false;
        }
      }

      // Each string is one row's index cell. It serves as the row key for GetElement, and once
      // parsed it is the row's numeric id used in all dictionaries.
      List<string> cellsWithIndexs = pmSheet.GetIndexerColumn( );

      // With no index rows, no callback or finalizer runs. CheckVectorInformation then gets an
      // empty dictionary and returns true with vectorInfo null and no links.
      if( cellsWithIndexs.Count > 0 )
      {
        //- Allocate objetc to be passed between the various calls on the loop
        //-----------------------------------------------------------
        object precomputedObject = null;	

        #region Loop for every index (regex indexs, ignore rows without registers)

        // Rows are visited in the order GetIndexerColumn returns them. The first failing row stops
        // the loop, so later rows are neither checked nor recorded for the vector pass.
        foreach( string cellWithIndex in cellsWithIndexs )
        {
          // Text that is not an unsigned decimal fitting in 32 bits yields no value.
          uint? indexAsUInt32 = StringConversions.FromUnsignedDecimalToUInt32(
            cellWithIndex
          );

          if( ( indexAsUInt32.HasValue == false ) )
          {
            //- Error !! this should not happen
            //-----------------------------------------------------------
            error = new Error( ExcelErrorMessages.REGEX_INDEX_ROW_MISSCOMPUTED,
              cellWithIndex
            );

            // Points the error at the offending row and at the index column.
            error.RowName = cellWithIndex;
            error.ColumnName = ExcelResources.START_REGEX_INDEXES;

            break;
          }

          //-----------------------------------------------------------
          error = processRow(
            pmSheet,
            cellWithIndex, indexAsUInt32.Value, protectionLinks,
            ref precomputedObject
          );
          //-----------------------------------------------------------

          if( error != null )
          {
            //- Exit without processing the rest
            break;
            
          }
          else
          {
            //- Save UID and index, to be used later
            //---------------------------------------------
            uidsAndIndexs.Add( indexAsUInt32.Value, cellWithIndex );
          }
        }

        #endregion

        // The finalizer runs only when every row succeeded and at least one index row exists; the
        // constant path passes null and skips this step.
        if( ( error == null ) && ( finalize != null ) )
        {
          //-----------------------------------------------------------
          error = finalize( protectionLinks, precomputedObject );
          //-----------------------------------------------------------
        }
      }

      //- Make sure we don't contradict and indicate something wrong
      //- Expect an error and no error list, are wrong
      //-----------------------------------------------------------
      if( error != null )
      {
        // The sheet name is written here last, so any SheetName that a callback or finalizer set
        // on the error is replaced by this sheet's name.
        error.SheetName = pmSheet.SheetName;

        this.AddNotification( error );

        return false;
      }
      else
      {
        //- Check we only have indexes and no result columns
        //- mixed with map and item columns
        //-----------------------------------------------------------
        return CheckVectorInformation(
          pmSheet, uidsAndIndexs,
          out vectorInfo
        );
      }
    }

    //-----------------------------------------------------------
    private bool CheckVectorInformation( ExcelSheet pmSheet,
     Dictionary<uint, string> arrRes,
     out Dictionary<uint, uint[]> arrayAux )
    //-----------------------------------------------------------
    {
      // Stays null when the sheet has no item rows, which the caller treats as success without
      // vectors.
      arrayAux = null;

      // results maps a row id to the item number whose prefix claimed it, so each row belongs to
      // at most one item; items[n-1] maps the key text left after removing item n's prefix to the
      // id of that row.
      Dictionary<uint, uint> results = new Dictionary<uint, uint>( );

      List<Dictionary<string, uint>> items = new List<Dictionary<string, uint>>( );
      // Item numbers are probed as 1, 2, 3 and so on. The first number that matches no row ends
      // the scan, so if there are rows for items 1 and 3 but none for 2, the item 3 rows stay
      // unclaimed.
      uint current = 1;
      //Get only items
      for( ; ; )
      {
        Dictionary<string, uint> temp = new Dictionary<string, uint>( );
        // The test uses Contains and Replace, so matchString is compared as literal text, and the
        // key is whatever remains of the cell after every occurrence is removed.
        string matchString = ExcelResources.MAP_ITEM_PREFIX + current.ToString( )
          + ResourceManager.REGEX_MATCH_EVERYTHING;

        bool anyItem = false;

        foreach( KeyValuePair<uint, string> value in arrRes )
        {
          string paramMap = pmSheet.GetElement(
            ExcelResources.MAP_COLUMN,
            value.Value
          );

          if( results.ContainsKey( value.Key ) == false )
          {
            if( paramMap.Contains( matchString ) )
            {
              string index = paramMap.Replace( matchString, string.Empty );

              // Two rows of the same item whose remaining key text is equal would make the key
              // ambiguous, so the sheet fails here.
              if( temp.ContainsKey( index ) )
              {
                Error another = new Error( ExcelErrorMessages.INVALID_MAP_INDEX,
                  paramMap
                );

                another.RowName = value.Key.ToString( );
                another.ColumnName = ExcelResources.MAP_COLUMN;
                another.SheetName = pmSheet.SheetName;

                AddNotification( another );

                return false;
              }
              else
              {
                temp.Add( index, value.Key );
                // Claiming the row keeps it out of the higher item numbers and out of the vector
                // pass below.
                results.Add( value.Key, current );

                anyItem = true;
              }
            }
          }
        }

        // An item number that claimed nothing is not added, so items holds only consecutive
        // non-empty items starting at 1.
        if( anyItem )
        {
          items.Add( temp );
          current++;
        }
        else
        {
          break;
        }
      }

      //- Check that no item left behinds
      if( current == 1 )
      {
        //- we have nothing to do here
        //-----------------------------------------------------------
        return true;
      }

      // Reached only when item 1 claimed at least one row.
      arrayAux = new Dictionary<uint, uint[]>( );

      // Every unclaimed row whose map cell equals a key of item 1 becomes a vector. Its entry
      // lists, in item order, the row ids stored under that key. For example, row 10 holds item
      // 1's prefix with key k and row 11 holds item 2's prefix with key k, so row 5, whose map
      // cell is k, gets [10, 11].
      foreach( KeyValuePair<uint, string> value in arrRes )
      {
        //- already computed
        if( results.ContainsKey( value.Key ) )
        {
          continue;
        }
        else
        {
          string paramMap = pmSheet.GetElement(
            ExcelResources.MAP_COLUMN,
            value.Value
          );

          List<uint> temp = null;
          int index = 0;

          // index counts item numbers from 1, only for the error text.
          foreach( Dictionary<string, uint> trio in items )
          {
            index += 1;

            // Each match is removed from its item so that the leftover check below can see which
            // entries no row used.
            if( trio.ContainsKey( paramMap ) )
            {
              if( temp == null )
              {
                temp = new List<uint>( );
              }

              temp.Add( trio[paramMap] );

              trio.Remove( paramMap );
            }
            else if( temp == null )
            {
              // The key is absent from item 1, so the row is not a vector and the later items are
              // not searched. A key present only in item 2 therefore stays unused and fails the
              // leftover check.
              break;
            }
            else
            {
              //- Error missing given value
              Error another = new Error( ExcelErrorMessages.MAP_ITEM_INDEXED_NO_FOUND,
                             index.ToString( ), value.Value
              );

              // Reached when the key was found in earlier items but is missing from this one: a
              // vector must cover all item numbers in a row, and the error names this item number
              // and the row's index text.
              another.ColumnName = ExcelResources.MAP_COLUMN;
              another.SheetName = pmSheet.SheetName;

              AddNotification( another );

              return false;
            }
          }

          // Rows whose key was not in item 1 get no entry, so vectorInfo holds only vector rows.
          if( temp != null )
          {
            arrayAux.Add( value.Key, temp.ToArray( ) );
          }
        }
      }

      // A key still left in any item was never matched by a vector row; the first such item number
      // is reported.
      int itemNumber = 0;
      //- Check there are no items left
      foreach( Dictionary<string, uint> trio in items )
      {
        itemNumber += 1;
        if( trio.Count > 0 )
        {
          Error another = new Error( ExcelErrorMessages.MAP_ITEM_NOT_REFERENCED,
          itemNumber.ToString( )
          );

          another.ColumnName = ExcelResources.MAP_COLUMN;
          another.SheetName = pmSheet.SheetName;

          AddNotification( another );

          return false;
        }
      }

      return true;
    }

    //-----------------------------------------------------------
    private MapStructure ExtractMapStructureV4_1( ExcelSheet pmSheet )
    //-----------------------------------------------------------
    {
      Dictionary<uint, uint> protectionLinks;
      Dictionary<uint, uint[]> vectorInfo;

      //-----------------------------------------------------------
      if( ProcessMapStructure( 
        pmSheet,
        delegate( ExcelSheet i_pmSheet, string index,
            uint indexAsUInt32,
            Dictionary<uint, uint> i_protectionLinks,
            ref object aux )
          {
            // On the first row, aux becomes a two-slot array. Slot 0 maps each name to its row id,
            // both for the uniqueness check and for lookups later. Slot 1 maps a row id to its
            // cleaned VisibilityOf text, which the finalizer resolves.
            if( aux == null )
            {
              aux = new object[]{new Dictionary<string, uint>( ),
                        new Dictionary<uint, string>( )
                     };
            }

            object[] a = aux as object[];

            Dictionary<string, uint> namesAndUids = a[0] as Dictionary<string, uint>;
            Dictionary<uint, string> namesAndIndexes = a[1] as Dictionary<uint, string>;

            // Names must be unique across the sheet, because the finalizer resolves VisibilityOf
            // entries by name.
            string name = i_pmSheet.GetElement( ExcelResources.NAME_COLUMN,
              index
            );

            Error error = null;

            //- Check the name is unique, we don't want duplicates names that
            //- otherwise we won't be able to identify the used param.
            if( namesAndUids.ContainsKey( name ) == true )
            {
              error = new Error( ExcelErrorMessages.DUPLICATED_PARAM_NAME,
                name
                );

              error.ColumnName = ExcelResources.NAME_COLUMN;
            }
            else
            {
              // The name is registered before the VisibilityOf checks, so rows that return early
              // below still count as known names.
              namesAndUids.Add( name, indexAsUInt32 );

              string visibilityOf = pmSheet.GetElement( ExcelResources.VISIBILITY_OF_COLUMN,
                index
              );

              // A row with no VisibilityOf value links nothing.
              if( string.IsNullOrEmpty( visibilityOf ) )
              {
                return null;
              }

              // Text equal to this table string also links nothing.
              if( visibilityOf == StringTable.ReadString( 1702 ) )
              {
                return null;
              }

              // ConditionalChop is given the text and two table strings; a null result is treated
              // as badly formatted text.
              visibilityOf = StringHelper.ConditionalChop(
                visibilityOf,
                StringTable.ReadString( 4208 ),
                StringTable.ReadString( 4190 )
              );

              // The message receives the chopped value, which is null at this point.
              if( visibilityOf == null )
              {
                //- Exit with index error
                //- found a null item
                error = new Error( ExcelErrorMessages.VISIBILITY_OF_BAD_FORMATTED,
                  visibilityOf
                );

                error.ColumnName = ExcelResources.VISIBILITY_OF_COLUMN;
              }
              else
              {
                //- Check it is not empty after comma removal
                if( visibilityOf == StringTable.ReadString( 1702 ) )
                {
                  // Resolution waits for the finalizer because a VisibilityOf entry may name a row
                  // that appears later in the sheet.
                  return null;
                }

                //- Save param for protection
                namesAndIndexes.Add( indexAsUInt32, visibilityOf );
              }
            }

            // Row and sheet are stamped on the error; ProcessMapStructure replaces the sheet name
            // afterwards.
            if( error != null )
            {
              error.RowName = index;
              error.SheetName = pmSheet.SheetName;
            }

            return error;
          }
        ,
        delegate( Dictionary<uint, uint> i_protectionLinks,
          object aux )
        {
          // Casts back the two-slot array built by the row callback; this finalizer runs only
          // after at least one row did so.
          object[] a = aux as object[];

          Dictionary<string, uint> namesAndUids = a[0] as Dictionary<string, uint>;
          Dictionary<uint, string> namesAndIndexes = a[1] as Dictionary<uint, string>;

          foreach( KeyValuePair<uint, string> entry in namesAndIndexes )
          {
            // Each piece of the split text must be an exact key in the names dictionary, or the
            // whole extraction fails.
            string[] visibilityOf = entry.Value.Split( RpnConsts.VISIBILITY_PARAMS_SEPARATORS );

            foreach( string name in visibilityOf )
            {
              if( namesAndUids.ContainsKey( name ) == false )
              {
                Error error = new Error( ExcelErrorMessages.MISSING_VISIBILITY_OF_PARAM,
                  entry.Value
                );

                error.ColumnName = ExcelResources.VISIBILITY_OF_COLUMN;
                error.RowName = entry.Value;
                error.SheetName = StringTable.ReadString( 5754 );

                return error;
              }
              else
              {
                // Example: row 7 is named A and row 9's VisibilityOf lists A, so the links gain 7
                // → 9, keyed by the named row and valued by the row that names it.
                uint uid = namesAndUids[name];

                // A row may be named by only one VisibilityOf entry. A second naming fails,
                // whether it comes from another row or from a repeat within the same list.
                if( i_protectionLinks.ContainsKey( uid ) )
                {
                  Error error = new Error( ExcelErrorMessages.MULTIPLE_PROTECTION_INDICATED,
                    uid.ToString( ), entry.Key.ToString( )
                  );

                  error.ColumnName = ExcelResources.VISIBILITY_OF_COLUMN;
                  error.RowName = name;
                  error.SheetName = StringTable.ReadString( 5754 );

                  return error;
                }

                //- Save for later to indicates one parameter is a protected one
                i_protectionLinks.Add( uid, entry.Key );
              }
            }
          }

          return null;
        },
        out protectionLinks,
        out vectorInfo
      ))
      {
        // Built only when rows, finalizer and vector checks all succeeded.
        MapStructure mapStructure = new MapStructure( );

        // 4.1 sheets are always given the Variable map type, without the detection that 3.16 uses.
        mapStructure.MapType = ParamManagerMapType.Variable;

        mapStructure.ProtectionLinks = protectionLinks;

        mapStructure.VectorInfo = vectorInfo;

        return mapStructure;      
      }

      return null;
    }

    //-----------------------------------------------------------
    private MapStructure ExtractMapStructureV31_16( ExcelSheet pmSheet )
    //-----------------------------------------------------------
    {
      bool processMap = true;

      //- Initialize out parameters
      //-------------------------------------------
      Dictionary<uint, uint> protectionLinks = null;
      Dictionary<uint, uint[]> vectorInfo = null;

      // The type is chosen from the map column before any row is processed, and it decides which
      // row callback validates the sheet.
      ParamManagerMapType mapType = DetectMapType( pmSheet );

      switch( mapType )
      {
        case ParamManagerMapType.Variable:
          processMap = ExtractVariableMapStructure( pmSheet, 
            out protectionLinks, 
            out vectorInfo 
          );
          break;

        case ParamManagerMapType.Constant:
          processMap = ExtractConstantMapStructure( pmSheet, 
            out protectionLinks, 
            out vectorInfo
          );
          break;

        default:
          throw new Exception( "Don't known how to handle" );
      }

      // A false result means errors were already added as notifications, so only null is returned.
      if( processMap )
      {
        MapStructure mapStructure = new MapStructure( );

        mapStructure.MapType = mapType;

        mapStructure.ProtectionLinks = protectionLinks;

        mapStructure.VectorInfo = vectorInfo;

        return mapStructure;
      }

      return null;
    }

    //-----------------------------------------------------------
    private ParamManagerMapType DetectMapType( ExcelSheet pmSheet )
    //-----------------------------------------------------------
    {
      //- Build searchables for all indexes (whe use all indexes becaue
      //- we need to detect PM with invalid data on the first time
      //-----------------------------------------------------------
      Notification notification = pmSheet.BuildFastRowSearch(
        ExcelResources.START_REGEX_INDEXES
      );

      // The row search is built before the indexer column is read, as ProcessMapStructure also
      // does.
      var cellsWithIndexs = pmSheet.GetIndexerColumn( );

      foreach( string cellWithIndex in cellsWithIndexs )
      {
        string map = pmSheet.GetElement( 
          ExcelResources.MAP_COLUMN,
          cellWithIndex
        );

        // One non-empty map cell anywhere makes the whole sheet Variable; only a sheet whose map
        // cells are all empty is Constant.
        if( string.IsNullOrEmpty( map ) == false )
        {
          return ParamManagerMapType.Variable;
        }
      }

      return ParamManagerMapType.Constant;       
    }
    
    //-----------------------------------------------------------
    private bool ExtractConstantMapStructure( ExcelSheet pmSheet,
      out Dictionary<uint, uint> protectionLinks,
      out Dictionary<uint, uint[]> vectorInfo
   )
    //-----------------------------------------------------------
    {
      // No finalizer is passed. All linking is done row by row, so a row can link only to names
      // that earlier rows registered.
      return ProcessMapStructure( pmSheet, 
        delegate( ExcelSheet i_pmSheet, string index,
            uint indexAsUInt32,
            Dictionary<uint, uint> i_protectionLinks,
            ref object aux )
          {
            if( aux == null )
            {
              // aux maps each registered name to the id of the row that registered it.
              aux = new Dictionary<string, uint>( );
            }

            Dictionary<string, uint> paramMapAndIndex = aux as Dictionary<string, uint>;

            string paramMap = i_pmSheet.GetElement( 
              ExcelResources.MAP_COLUMN,
              index 
            );

            //- Check it is not a blacklisted one
            string[] blackList = new string[] { Strings.HYPHEN, ExcelResources.RPN_FAKE_PARAMETER };  

            // Blacklisted rows return before their name is read, so they neither register a name
            // nor link.
            foreach( string entry in blackList )
            {
              if( paramMap == entry )
              {
                //- We should not even included on the mapping table
                return null;
              }
            }

            //- Break down name
            string name = i_pmSheet.GetElement(
              ExcelResources.NAME_COLUMN,
              index
            );

            // This is usually just the name itself. With the fix flag on, a name listed in the
            // table is replaced by its alternative names.
            string[] uids = ValidateTimeAndDate( name );

            bool linked = false;

            //- Link this row to every parameter already registered under one of its names
            foreach( string uid in uids )
            {
                // Trace with the flag off: row 3 named X registers X. Row 8 named X finds X and
                // adds the link 3 → 8. Row 12 named X finds X again, but 3 already has a link, so
                // it fails.
                if( paramMapAndIndex.ContainsKey( uid ) )
                {
                  //- More than one IO is sharing same parameter
                  uint priorUid = paramMapAndIndex[uid];

                  if( i_protectionLinks.ContainsKey( priorUid ) )
                  {
                    //- We have another problem, more than one protection is sharing same parameter
                    Error anotherError = new Error( ExcelErrorMessages.DUPLICATED_PARAM_NAME,
                      priorUid.ToString( )
                      );

                    anotherError.RowName = index;
                    anotherError.ColumnName = ExcelResources.START_REGEX_INDEXES;

                    return anotherError;
                  }

                  // Keyed by the earlier row, with this row as the value, so each earlier row can
                  // be linked once.
                  i_protectionLinks.Add( priorUid, indexAsUInt32 );

                  linked = true;
                }
            }

            // When no name matched, the row registers its own name. A duplicate here is possible
            // only when the flag replaced the name with alternatives, none of which were
            // registered.
            if( linked == false )
            {
              //- They should be unique
              if( paramMapAndIndex.ContainsKey( name ) )
              {
                Error anotherError = new Error( ExcelErrorMessages.DUPLICATED_PARAM_NAME,
                  name
                  );

                anotherError.RowName = index;
                anotherError.ColumnName = ExcelResources.NAME_COLUMN;

                return anotherError;
              }

              paramMapAndIndex.Add( name, indexAsUInt32 );
            }

            return null;
          }
        ,
        null,
        out protectionLinks,
        out vectorInfo
      );
    }

    //-----------------------------------------------------------
    private string[] ValidateTimeAndDate( string name )
    //-----------------------------------------------------------
    {
      //- Not execute the process
      if( fixTimeParametersProcessor == false )
      {
        // Flag off: the row is looked up by its own name only.
        string[] uids = new string[]{name};

        return uids;
      }

      // The first table pair whose first item equals the name exactly wins. Its second item,
      // holding two or five names, is returned as is rather than copied, so callers must not
      // change it.
      foreach( Pair<string, string[]> entry in fixTimeParameters )
      {
        if ( entry.FirstItem == name )
        {
          //- Return new format
          return entry.SecondItem;
        }
      }

      //- We don't change it
      string[] values = new string[]{name};  

      return values;
    }
    
    //-----------------------------------------------------------
    private bool ExtractVariableMapStructure( ExcelSheet pmSheet,
      out Dictionary<uint, uint> protectionLinks,
      out Dictionary<uint, uint[]> vectorInfo
   )
    //-----------------------------------------------------------
    {
      return ProcessMapStructure( pmSheet, 
        delegate( ExcelSheet i_pmSheet, string index,
            uint indexAsUInt32,
            Dictionary<uint, uint> i_protectionLinks,
            ref object aux )
          {
          
            if( aux == null )
            {
              // aux collects every row id, including rows that later turn out to have no map
              // value, for the finalizer's existence check.
              aux = new List<uint>( );
            }

            List<uint> indexes = aux as List<uint>;

            indexes.Add( indexAsUInt32 );

            //- Break down name
            string paramMap = pmSheet.GetElement( ExcelResources.MAP_COLUMN,
              index
            );

            // An empty map cell links nothing.
            if( string.IsNullOrEmpty( paramMap ) )
            {
              return null;
            }

            // The map value must be an unsigned decimal, because it names another row by its
            // index.
            uint? paramMapAsUInt32 = StringConversions.FromUnsignedDecimalToUInt32(paramMap);

            Error error = null;
            
            if( ( paramMapAsUInt32.HasValue == false ) )
            {
              //- Error !! this should not happen
              //-----------------------------------------------------------
              error = new Error( ExcelErrorMessages.REGEX_INDEX_ROW_MISSCOMPUTED,
                paramMap
              );
            }
            else
            {
              // Each target row may be referenced by only one row.
              if( i_protectionLinks.ContainsKey( paramMapAsUInt32.Value ) )
              {
                //- We already processed it
                error = new Error( ExcelErrorMessages.MULTIPLE_PROTECTIONS_IN_SINGLE_PARAMETER,
                  paramMapAsUInt32.Value.ToString( )
                );
              }
              else
              {
                // The link is keyed by the referenced row id, with the referencing row as the
                // value.
                i_protectionLinks.Add( paramMapAsUInt32.Value, indexAsUInt32 );
              }
            }

            if( error != null )
            {
              error.RowName = index;
              error.ColumnName = ExcelResources.MAP_COLUMN;
            }

            return error;
          }
        ,
        delegate( Dictionary<uint, uint> i_protectionLinks,
          object aux
        )
        {
            List<uint> indexes = aux as List<uint>;

            // Runs after all rows, because a map value may name a row that appears later. For
            // example, row 20 with map value 5 and no row indexed 5 gives PM_MAP_INVALIDINDEX,
            // with 20 as RowName.
            foreach( KeyValuePair<uint, uint> entry in i_protectionLinks )
            {
                if( indexes.Contains( entry.Key ) == false )
                {
                    //- We have a problem this parameter is using an index that is not included
                    //- on the sheet.
                    Error error = new Error( ExcelErrorMessages.PM_MAP_INVALIDINDEX,
                      entry.Key.ToString( )
                    );

                    error.ColumnName = ExcelResources.MAP_COLUMN;
                    error.RowName = entry.Value.ToString( );

                    return error;
                }
            }

            return null;
        },
        out protectionLinks,
        out vectorInfo
      );
    }

    #endregion
  }
}
