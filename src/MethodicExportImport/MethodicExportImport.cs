/*
 * Converts a methodic between database entity rows and in-memory description objects, in both
 * directions. The load methods read a Methodic row and its child rows into a tree of descriptions.
 * They pass id-keyed dictionaries downward so that later objects (channels, matrix sources,
 * columns, record values) link to the same instances loaded earlier rather than loading them
 * again. The save methods walk the tree back into rows, writing a parent first so that its new Id
 * can be stamped on its children. A row is written only when its description has no Id yet,
 * reports IsChanged, or the whole tree is being copied with isSaveAsNew. Outside copy mode, items
 * in RemovedItems are deleted, and most collections revisit only their ChangedItems.
 */
using System.Collections.Generic;
using System.Linq;
using DataAccess.Entities;
using DataAccess.Managers;
using MethodicDescriptionLib;
using Wintellect.PowerCollections;
using SubSonic.Query;
using System;
using System.Windows.Media;
using MethodicDescriptionLib.Enums;
using DeviceDriverLib;

namespace DataAccess.MethodicExportImport
{
    /// <summary>
    /// Holds no instance state: every member is static, and the only field is a read-only Guid, so
    /// calls share nothing but the database they read and write.
    /// </summary>
    public class MethodicExportImport
    {
        /// <summary>
        /// MergeMethodicBody compares md.Guid with this value to decide whether a methodic still
        /// needs a freshly generated identity.
        /// </summary>
        private static readonly Guid EmptyGuid = Guid.Empty;

        #region Load

        /// <summary>
        /// Looks the row up by primary key and delegates to the entity overload. When no row
        /// matches, that overload receives null and returns null.
        /// </summary>
        public static MethodicDescription LoadMethodic(long id)
        {
            return LoadMethodic(Methodic.SingleOrDefault(o => o.Id == id));
        }

        /// <summary>
        /// Builds the full description tree for one methodic. The order of steps follows the
        /// lookups. Tests come before reaction mixes because channels resolve their detecting test
        /// from the tests dictionary. The result calculation function comes after tests because it
        /// links calculated tests and fills the function parameter dictionary. Biomaterials precede
        /// matrices, and matrices come last because they resolve tests, function parameters, device
        /// values, reaction mixes, reagents, configurable parameters, available values, channels
        /// and biomaterials from dictionaries filled earlier.
        /// </summary>
        public static MethodicDescription LoadMethodic(Methodic methodic)
        {
            if (methodic == null) return null;

            // Group and MethodicCmptGroup are fetched by their ids with separate queries, and
            // either may come back null. Status is cast from its stored integer. Each integer flag
            // becomes true only when the stored value is exactly 1, so a stored 2 reads as false.
            MethodicDescription md = new MethodicDescription
                                         {
                                             Id = methodic.Id,
                                             Name1 = methodic.Name1,
                                             Name2 = methodic.Name2,
                                             ShortName1 = methodic.ShortName1,
                                             ShortName2 = methodic.ShortName2,
                                             Code = methodic.Code,
                                             Status = (E_MethodicStatus)methodic.Status,
                                             IsAllowReuseCalibration = methodic.IsAllowReuseCalibration == 1,
                                             IdFilterFunction = methodic.IdFilterFunction,
                                             IsUseIntermideateProcessing = methodic.IsUseIntermideateProcessing == 1,
                                             MethodicGroup = LoadMethodicGroup(methodic.IdMethodicGroup),
                                             MethodicCmptGroup = LoadMethodicCmptGroup(methodic.IdMethodicCmptGroup)
                                         };

            // A null or empty Guid string leaves the description's default Guid. A non-empty
            // string that is not a valid Guid makes the Guid constructor throw FormatException,
            // which aborts the whole load. The same pattern repeats in every loader below.
            if (!String.IsNullOrEmpty(methodic.Guid))
                md.Guid = new Guid(methodic.Guid);

            // The print template fields receive the resource id rendered as text; for example,
            // IdResource 42 becomes "42". No resource row is read here.
            if (methodic.IdResource.HasValue)
            {
                md.PrintTemplateFileName1 = methodic.IdResource.Value.ToString();
            }

            if (methodic.IdResource2.HasValue)
            {
                md.PrintTemplateFileName2 = methodic.IdResource2.Value.ToString();
            }

            // Device measured values are keyed by Name so that matrix sources, which store only a
            // DeviceResultName string, can be matched to them later. Run values and point values
            // share one dictionary, so a name that appears in both lists, or twice in one list,
            // makes Dictionary.Add throw ArgumentException.
            Dictionary<string, DeviceMeasuredValueDescription> measuredDeviceValues = new Dictionary<string, DeviceMeasuredValueDescription>();
            // Without a MethodicCmptGroup or its DeviceInfo, the dictionary stays empty and no
            // matrix source in this methodic gets a DeviceValue.
            if (md.MethodicCmptGroup != null && md.MethodicCmptGroup.DeviceInfo != null)
            {
                foreach (DeviceMeasuredValueDescription v in md.MethodicCmptGroup.DeviceInfo.MeasuredValuesForRun)
                {
                    measuredDeviceValues.Add(v.Name, v);
                }

                foreach (DeviceMeasuredValueDescription v in md.MethodicCmptGroup.DeviceInfo.MeasuredValuesForPoint)
                {
                    measuredDeviceValues.Add(v.Name, v);
                }
            }

            // Each configurable parameter gets Parent set to this methodic and is indexed by Id,
            // so threshold values loaded with the matrices can point at the same instance.
            md.ConfigurableParameters.Clear();
            Dictionary<long, ConfigurableParameterDescription> configurableParameters = new Dictionary<long, ConfigurableParameterDescription>();
            foreach (ConfigurableParameter cp in methodic.ConfigurableParameters)
            {
                ConfigurableParameterDescription cpd = LoadConfigurableParameter(cp);
                
                if (cpd != null)
                {
                    cpd.Parent = md;
                    md.ConfigurableParameters.Add(cpd);

                    configurableParameters.Add(cpd.Id, cpd);
                }
            }

            // availableValues is passed to every LoadTest call. An enumerable value used by
            // several tests therefore becomes a single EnumerableValueDescription instance, which
            // matrix clause and result values later find by id.
            Dictionary<long, TestDescription> tests = new Dictionary<long, TestDescription>();
            Dictionary<long, EnumerableValueDescription> availableValues = new Dictionary<long, EnumerableValueDescription>();
            foreach (Test t in methodic.Tests)
            {
                TestDescription td = LoadTest(t, availableValues);
                tests.Add(td.Id, td);

                md.Tests.Add(td);
            }

            md.ReactionMixes.Clear();
            // channels is not filled here but inside LoadReactionMix. It collects the channels of
            // all mixes so that matrix clause columns can resolve their IdChannel across mixes.
            Dictionary<long, ReactionMixDescription> reactionMixes = new Dictionary<long, ReactionMixDescription>();
            Dictionary<long, ChannelDescription> channels = new Dictionary<long, ChannelDescription>();
            foreach (ReactionMix rm in methodic.ReactionMixes)
            {
                ReactionMixDescription rmd = LoadReactionMix(rm, channels, tests);
                if (rmd != null)
                {
                    reactionMixes.Add(rmd.Id, rmd);

                    md.ReactionMixes.Add(rmd);
                }
            }

            md.Reagents.Clear();
            // Reagents are indexed by Id for the matrix result columns, which resolve an optional
            // IdReagent against this dictionary.
            Dictionary<long, ReagentDescription> reagents = new Dictionary<long, ReagentDescription>();
            foreach (Reagent r in methodic.Reagents)
            {
                ReagentDescription rd = LoadReagent(r);
                if (rd != null)
                {
                    reagents.Add(rd.Id, rd);

                    md.Reagents.Add(rd);
                }
            }

            // LoadResultCalculationFunction fills functionParameters with each result parameter it
            // loads. Only the first function row is used, and any further rows are ignored. With
            // no function row the dictionary stays empty, so matrix sources and thresholds that
            // name a function parameter keep it unset.
            Dictionary<long, ResultCalculationFunctionResultDescription> functionParameters = new Dictionary<long, ResultCalculationFunctionResultDescription>();
            if (methodic.ResultCalculationFunctions.Count() > 0)
            {
                md.ResultCalculationFunction = LoadResultCalculationFunction(methodic.ResultCalculationFunctions.First(), tests, functionParameters);
            }
            
            md.Graphs.Clear();
            // Graphs reference nothing else in the methodic, so they are loaded without any of the
            // dictionaries.
            foreach (Graph g in methodic.Graphs)
            {
                md.Graphs.Add(LoadGraph(g));
            }

            // Channel settings are deduplicated by ChannelName, and the first row for a name wins.
            // For rows named A, B, A in that order, only the first A and the B are added.
            Set<string> channelName = new Set<string>();
            md.ChannelsSettings.Clear();
            foreach (ChannelSetting cs in methodic.ChannelSettings)
            {
                if (!channelName.Contains(cs.ChannelName))
                {
                    channelName.Add(cs.ChannelName);
                    md.ChannelsSettings.Add(LoadChannelSettings(cs));
                }
            }

            md.BiomaterialIds.Clear();
            Dictionary<long, BiomaterialDescription> biomaterials = new Dictionary<long, BiomaterialDescription>();
            // Each link row adds its raw biomaterial id to BiomaterialIds, which SaveMethodic
            // later works through via ChangedItems and RemovedItems. It also adds a full
            // description, indexed by Id for matrix biomaterial tests. Two links to the same
            // biomaterial make biomaterials.Add throw.
            foreach (MethodicBiomaterial methodicBiomaterial in methodic.MethodicBiomaterials)
            {
                md.BiomaterialIds.Add(methodicBiomaterial.IdBiomaterial);

                BiomaterialDescription bm = LoadBionaterial(methodicBiomaterial.Biomaterial);
                md.Biomaterials.Add(bm);
                biomaterials.Add(bm.Id, bm);
            }

            md.Matrixes.Clear();
            // Each matrix receives every dictionary built above. References whose id is absent
            // from the matching dictionary are left null rather than loaded on demand.
            foreach (ResultInterpretationMatrix m in methodic.ResultInterpretationMatrices)
            {
                ResultInterpretationMatrixDescription mxd = LoadResultInterpretationMatrix(
                    m, tests, functionParameters, measuredDeviceValues,
                    reactionMixes, reagents, configurableParameters, availableValues,
                    channels, biomaterials);
                md.Matrixes.Add(mxd);                
            }

            md.FilterFunctionParameterValues.Clear();
            // Filter function parameter values keep only the parameter id; the FilterFunction
            // itself is not loaded as part of the methodic.
            foreach (FilterFunctionParameterValue ffpv in methodic.FilterFunctionParameterValues)
            {
                md.FilterFunctionParameterValues.Add(LoadFilterFunctionParameterValue(ffpv));
            }

            // This runs only after every Clear and Add above has finished on md and its child
            // lists.
            md.ResetToNonChanged();
            return md;
        }

        /// <summary>
        /// Copies a Biomaterial row into a description. Unlike most loaders here it has no null
        /// check, so b must not be null; LoadMethodic passes the Biomaterial navigation of each
        /// link row straight in.
        /// </summary>
        public static BiomaterialDescription LoadBionaterial(Biomaterial b)
        {
            BiomaterialDescription bd = new BiomaterialDescription
                                            {
                                                Id = b.Id,
                                            };
            if (!String.IsNullOrEmpty(b.Guid))
                bd.Guid = new Guid(b.Guid);

            bd.Name1 = b.Name1;
            bd.Name2 = b.Name2;
            bd.Code = b.Code;
            bd.Designation = b.Designation;
            bd.SystemType = (E_BiomaterialSystemType)b.SystemType;

            bd.ResetToNonChanged();
            return bd;
        }

        /// <summary>
        /// ev must not be null, because its members are read without a check. LoadTest guards this
        /// by skipping TestAvailableValue rows whose EnumerableValue is null.
        /// </summary>
        public static EnumerableValueDescription LoadEnumerableValue(EnumerableValue ev)
        {
            EnumerableValueDescription evd = new EnumerableValueDescription
            {
                Id = ev.Id,
            };
            if (!String.IsNullOrEmpty(ev.Guid)) evd.Guid = new Guid(ev.Guid);

            evd.Value1 = ev.Value1;
            evd.Value2 = ev.Value2;
            evd.Designation = ev.Designation;
            evd.Code = ev.Code;

            evd.ResetToNonChanged();
            return evd;
        }

        public static GraphDescription LoadGraph(Graph g)
        {
            // Id appears both in the initializer and again two lines below; both assignments store
            // the same g.Id.
            GraphDescription gd = new GraphDescription
                                      {
                                          Id = g.Id,
                                          Name1 = g.Name1,
                                          Name2 = g.Name2,
                                          Designation = g.Designation
                                      };

            gd.Id = g.Id;
            if (!String.IsNullOrEmpty(g.Guid)) gd.Guid = new Guid(g.Guid);

            // Components are loaded in the order the GraphComponents navigation yields them, each
            // through LoadGraphComponent.
            gd.Components.Clear();
            foreach (GraphComponent gc in g.GraphComponents)
            {
                gd.Components.Add(LoadGraphComponent(gc));
            }

            gd.ResetToNonChanged();
            return gd;

        }

        public static GraphComponentDescription LoadGraphComponent(GraphComponent gc)
        {
            // Type, ThicknessType and DashType are cast straight from their stored integers with
            // no range check, so an integer outside an enum's declared values is carried through
            // unchanged.
            GraphComponentDescription gcd = new GraphComponentDescription
                                                {
                                                    Name1 = gc.Name1,
                                                    Name2 = gc.Name2,
                                                    Designation = gc.Designation,
                                                    Type = (E_GraphComponentType)gc.Type,
                                                    ThicknessType = (E_GraphThicknessType)gc.Thickness,
                                                    DashType = (E_GraphDashType)gc.DashType,
                                                    Id = gc.Id
                                                };

            if (!String.IsNullOrEmpty(gc.Guid)) gcd.Guid = new Guid(gc.Guid);

            // The color is stored as "A;R;G;B" in decimal, the same format MergeGraphComponent
            // writes. "255;0;128;64" gives alpha 255, red 0, green 128, blue 64. Three parts, or a
            // part such as "300" that does not parse as a byte, leave StrokeColor at its default.
            // A null Color string makes Split throw NullReferenceException.
            string[] color = gc.Color.Split(';');
            if (color.Length == 4)
            {
                byte a, r, g, b;
                if (byte.TryParse(color[0], out a) &&
                    byte.TryParse(color[1], out r) &&
                    byte.TryParse(color[2], out g) &&
                    byte.TryParse(color[3], out b))
                {
                    gcd.StrokeColor = Color.FromArgb(a, r, g, b);
                }
            }

            gcd.ResetToNonChanged();
            return gcd;
        }

        /// <summary>
        /// Resolves one matrix biomaterial row against the dictionaries built by LoadMethodic.
        /// IdBiomaterial is nullable and IdTest is not. Either reference stays null when its id is
        /// missing from its dictionary, for example a test that belongs to another methodic.
        /// </summary>
        public static MatrixBiomaterialTestDescription LoadMatrixBiomaterialTest(MatrixBiomaterial mb,
            Dictionary<long, TestDescription> testsDict,
            Dictionary<long, BiomaterialDescription> biomaterialsDict)
        {
            MatrixBiomaterialTestDescription mbtd = new MatrixBiomaterialTestDescription
                                                        {
                                                            Id = mb.Id
                                                        };

            if (mb.IdBiomaterial.HasValue && biomaterialsDict.ContainsKey(mb.IdBiomaterial.Value))
                mbtd.Biomaterial = biomaterialsDict[mb.IdBiomaterial.Value];

            if (testsDict.ContainsKey(mb.IdTest))
                mbtd.Test = testsDict[mb.IdTest];

            mbtd.ResetToNonChanged();
            return mbtd;
        }

        public static ResultInterpretationMatrixDescription LoadResultInterpretationMatrix(ResultInterpretationMatrix matrix,
            Dictionary<long, TestDescription> testsDict,
            Dictionary<long, ResultCalculationFunctionResultDescription> functionParametersDict,
            Dictionary<string, DeviceMeasuredValueDescription> deviceValuesDict,
            Dictionary<long, ReactionMixDescription> reactionMixesDict,
            Dictionary<long, ReagentDescription> reagentsDict,
            Dictionary<long, ConfigurableParameterDescription> configurableParametersDict,
            Dictionary<long, EnumerableValueDescription> availableValuesDict,
            Dictionary<long, ChannelDescription> channelsDict,
            Dictionary<long, BiomaterialDescription> biomaterialsDict)
        {
            // IsForReagents is true for any non-zero stored value, unlike the methodic flags,
            // which need exactly 1.
            ResultInterpretationMatrixDescription mxd = new ResultInterpretationMatrixDescription
                                                        {
                                                            Id = matrix.Id,
                                                            Name = matrix.Name,
                                                            IsForReagents = matrix.IsForReagents == 0 ? false : true
                                                        };

            // Biomaterial tests are resolved first; they depend only on the dictionaries passed
            // in, not on anything built inside this matrix.
            foreach (MatrixBiomaterial mb in matrix.MatricesBiomaterial)
            {
                mxd.BiomaterialTests.Add(LoadMatrixBiomaterialTest(mb, testsDict, biomaterialsDict));
            }

            // These two dictionaries are local to one matrix. Clause and result values are
            // resolved only against columns of their own matrix, while tests, channels and the
            // other shared items come from the methodic-wide dictionaries.
            Dictionary<long, ResultIntepretationMatrixSourceDescription> matrixSourcesDict = new Dictionary<long, ResultIntepretationMatrixSourceDescription>();
            Dictionary<long, ResultInterpretationMatrixClauseColumnDescription> matrixClauseColumnsDict = new Dictionary<long, ResultInterpretationMatrixClauseColumnDescription>();

            foreach (MatrixSource ms in matrix.MatricesSource)
            {
                List<ResultInterpretationMatrixClauseColumnDescription> clauseColumns;
                // LoadMatrixSource returns the clause columns that hang under each source through
                // its out parameter. Collecting them here flattens all clause columns of all
                // sources into one matrix-level list and index.
                ResultIntepretationMatrixSourceDescription msd = LoadMatrixSource(
                    ms, testsDict, functionParametersDict, deviceValuesDict,
                    reactionMixesDict, configurableParametersDict,
                    channelsDict, out clauseColumns);
                matrixSourcesDict.Add(msd.Id, msd);
                mxd.SourceData.Add(msd);
                // clauseColumns is null when a source has no clause columns, so the null check is
                // required before iterating.
                if (clauseColumns != null)
                {
                    foreach (ResultInterpretationMatrixClauseColumnDescription mccd in clauseColumns)
                    {
                        matrixClauseColumnsDict.Add(mccd.Id, mccd);
                        mxd.ClauseColumns.Add(mccd);
                    }
                }
            }

            Dictionary<long, ResultInterpretationMatrixResultColumnDescription> matrixResultColumnsDict = new Dictionary<long, ResultInterpretationMatrixResultColumnDescription>();
            // Result columns must be indexed before records are loaded, because each record's
            // result values look their column up in matrixResultColumnsDict.
            foreach (MatrixResultColumn mrc in matrix.MatricesResultColumn)
            {
                ResultInterpretationMatrixResultColumnDescription mrcd = LoadMatrixResultColumn(mrc, reagentsDict, testsDict);
                if (mrcd != null)
                {
                    matrixResultColumnsDict.Add(mrcd.Id, mrcd);
                    mxd.ResultColumns.Add(mrcd);
                }
            }

            // Records come last because their clause and result values need both column
            // dictionaries to be complete.
            foreach (MatrixRecord mr in matrix.MatricesRecord)
            {
                mxd.Records.Add(LoadMatrixRecord(mr, matrixClauseColumnsDict, matrixResultColumnsDict, availableValuesDict));
            }

            mxd.ResetToNonChanged();
            return mxd;
        }

        /// <summary>
        /// Builds one matrix row (record) and its cell values. A null record gives null, which is
        /// still added to the matrix's Records list by the caller.
        /// </summary>
        public static ResultInterpretationMatrixRecordDescription LoadMatrixRecord(
            MatrixRecord matrixRecord,
            Dictionary<long, ResultInterpretationMatrixClauseColumnDescription> matrixClauseColumnsDict,
            Dictionary<long, ResultInterpretationMatrixResultColumnDescription> matrixResultColumnsDict,
            Dictionary<long, EnumerableValueDescription> availableValuesDict)
        {
            if (matrixRecord == null)
            {
                return null;
            }

            ResultInterpretationMatrixRecordDescription mrd = new ResultInterpretationMatrixRecordDescription
                                                              {
                                                                  Id = matrixRecord.Id,
                                                              };

            // Clause values and result values are loaded separately. Each resolves its own column
            // and, optionally, a shared enumerable value.
            foreach (MatrixClauseValue mcv in matrixRecord.MatricesClauseValue)
            {
                mrd.RecordClauseValues.Add(LoadMatrixClauseValue(mcv, matrixClauseColumnsDict, availableValuesDict));
            }

            foreach (MatrixResultValue mrv in matrixRecord.MatricesResultValue)
            {
                mrd.RecordResultValues.Add(LoadMatrixResultValue(mrv, matrixResultColumnsDict, availableValuesDict));
            }

            mrd.ResetToNonChanged();
            return mrd;
        }

        /// <summary>
        /// A clause value holds the raw ClauseValue text, plus references to its clause column and
        /// optional enumerable value. Each reference is left null when its id is absent from the
        /// dictionary passed in.
        /// </summary>
        public static ResultInterpretationMatrixClauseValueDescription LoadMatrixClauseValue(
            MatrixClauseValue matrixClauseValue,
            Dictionary<long, ResultInterpretationMatrixClauseColumnDescription> matrixClauseColumnsDict,
            Dictionary<long, EnumerableValueDescription> availableValuesDict)
        {
            if (matrixClauseValue == null)
            {
                return null;
            }

            ResultInterpretationMatrixClauseValueDescription mcvd = new ResultInterpretationMatrixClauseValueDescription
                                                                    {
                                                                        Id = matrixClauseValue.Id
                                                                    };

            // IdMatrixClauseColumn is not nullable, but a column from another matrix, or one that
            // failed to load, simply leaves MatrixClauseColumn null.
            if (matrixClauseColumnsDict.ContainsKey(matrixClauseValue.IdMatrixClauseColumn))
            {
                mcvd.MatrixClauseColumn = matrixClauseColumnsDict[matrixClauseValue.IdMatrixClauseColumn];
            }

            mcvd.ClauseValue = matrixClauseValue.ClauseValue;
            if (matrixClauseValue.IdAvailableValue.HasValue && availableValuesDict.ContainsKey(matrixClauseValue.IdAvailableValue.Value))
            {
                mcvd.AvailableValue = availableValuesDict[matrixClauseValue.IdAvailableValue.Value];
            }

            mcvd.ResetToNonChanged();
            return mcvd;
        }

        /// <summary>
        /// A result value holds two test value strings, an optional enumerable value and error
        /// data, tied to one result column of the same matrix.
        /// </summary>
        public static ResultInterpretationMatrixResultValueDescription LoadMatrixResultValue(
            MatrixResultValue matrixResultValue,
            Dictionary<long, ResultInterpretationMatrixResultColumnDescription> matrixResultColumnsDict,
            Dictionary<long, EnumerableValueDescription> availableValuesDict)
        {
            if (matrixResultValue == null)
            {
                return null;
            }

            ResultInterpretationMatrixResultValueDescription mrvd = new ResultInterpretationMatrixResultValueDescription
            {
                Id = matrixResultValue.Id
            };

            if (matrixResultColumnsDict.ContainsKey(matrixResultValue.IdMatrixResultColumn))
                mrvd.MatrixResultColumn = matrixResultColumnsDict[matrixResultValue.IdMatrixResultColumn];
            mrvd.TestValue1 = matrixResultValue.TestValue1;
            mrvd.TestValue2 = matrixResultValue.TestValue2;
            if (matrixResultValue.IdAvailableValue.HasValue && availableValuesDict.ContainsKey(matrixResultValue.IdAvailableValue.Value))
            {
                mrvd.AvailableValue = availableValuesDict[matrixResultValue.IdAvailableValue.Value];
            }
            
            // IsError is true only when the stored integer is exactly 1.
            mrvd.IsError = matrixResultValue.IsError == 1;
            mrvd.ErrorComment1 = matrixResultValue.ErrorComment1;
            mrvd.ErrorComment2 = matrixResultValue.ErrorComment2;

            mrvd.ResetToNonChanged();
            return mrvd;
        }

        /// <summary>
        /// Loads one matrix source and reports its clause columns through clauseColumns. The out
        /// parameter is always assigned: null for a null source, null when the source has no clause
        /// columns, and otherwise a list with one entry per clause column row.
        /// </summary>
        public static ResultIntepretationMatrixSourceDescription LoadMatrixSource(MatrixSource matrixSource, 
            Dictionary<long, TestDescription> testsDict,
            Dictionary<long, ResultCalculationFunctionResultDescription> functionParametersDict,
            Dictionary<string, DeviceMeasuredValueDescription> deviceValuesDict,
            Dictionary<long, ReactionMixDescription> reactionMixesDict,
            Dictionary<long, ConfigurableParameterDescription> configurableParametersDict,
            Dictionary<long, ChannelDescription> channelsDict,
            out List<ResultInterpretationMatrixClauseColumnDescription> clauseColumns)
        {
            if (matrixSource == null)
            {
                clauseColumns = null;
                return null;
            }
            ResultIntepretationMatrixSourceDescription msd = new ResultIntepretationMatrixSourceDescription
                                                             {
                                                                 Id = matrixSource.Id
                                                             };

            // A source can point at a function parameter, a test and a device value at once. Each
            // is resolved independently, and each stays null when its key is missing.
            if (matrixSource.IdResultFunctionParameter.HasValue && functionParametersDict.ContainsKey(matrixSource.IdResultFunctionParameter.Value))
            {
                msd.ResultFunctionParameter = functionParametersDict[matrixSource.IdResultFunctionParameter.Value];
            }

            if (matrixSource.IdTest.HasValue && testsDict.ContainsKey(matrixSource.IdTest.Value))
            {
                msd.Test = testsDict[matrixSource.IdTest.Value];
            }

            // The device value is matched by name string, not by id, because device measured
            // values come from DeviceInfo rather than from rows. An empty DeviceResultName skips
            // the lookup.
            if (!String.IsNullOrEmpty(matrixSource.DeviceResultName) && deviceValuesDict.ContainsKey(matrixSource.DeviceResultName))
            {
                msd.DeviceValue = deviceValuesDict[matrixSource.DeviceResultName];
            }

            if (matrixSource.MatricesClauseColumn.Count() > 0)
            {
                clauseColumns = new List<ResultInterpretationMatrixClauseColumnDescription>();
                foreach (MatrixClauseColumn mcc in matrixSource.MatricesClauseColumn)
                {
                    // msd is passed down so that each clause column keeps a back reference to its
                    // source. SaveMatrixClauseColumn later reads MatrixSource.Id from that
                    // reference.
                    clauseColumns.Add(LoadMatrixClauseColumn(mcc, msd, reactionMixesDict, configurableParametersDict, functionParametersDict, channelsDict));
                }
            }
            else
            {
                clauseColumns = null;
            }

            msd.ResetToNonChanged();
            return msd;
        }

        /// <summary>
        /// Builds one clause column with its source back reference, optional reaction mix and
        /// channel, and its negative and positive threshold values. A null row gives null.
        /// </summary>
        public static ResultInterpretationMatrixClauseColumnDescription LoadMatrixClauseColumn(MatrixClauseColumn matrixClauseColumn,
            ResultIntepretationMatrixSourceDescription msd,
            Dictionary<long, ReactionMixDescription> reactionMixesDict,
            Dictionary<long, ConfigurableParameterDescription> configurableParametersDict,
            Dictionary<long, ResultCalculationFunctionResultDescription> functionParametersDict,
            Dictionary<long, ChannelDescription> channelsDict)
        {
            if (matrixClauseColumn == null)
            {
                return null;
            }
            ResultInterpretationMatrixClauseColumnDescription mccd = new ResultInterpretationMatrixClauseColumnDescription
                                                                     {
                                                                         Id = matrixClauseColumn.Id,
                                                                         MatrixSource = msd
                                                                     };

            if (matrixClauseColumn.IdReactionMix.HasValue && reactionMixesDict.ContainsKey(matrixClauseColumn.IdReactionMix.Value))
            {
                mccd.ReactionMix = reactionMixesDict[matrixClauseColumn.IdReactionMix.Value];
            }

            if (matrixClauseColumn.IdChannel.HasValue && channelsDict.ContainsKey(matrixClauseColumn.IdChannel.Value))
            {
                mccd.Channel = channelsDict[matrixClauseColumn.IdChannel.Value];
            }

            

            // Each threshold is a separate row that may be absent. LoadThreasholdValue returns
            // null for a missing one, and SaveMatrixClauseColumn treats null as "no threshold".
            mccd.NegativeThreasholdValue = LoadThreasholdValue(matrixClauseColumn.NegativeThreasholdValue, msd, configurableParametersDict, functionParametersDict);
            mccd.PositiveThreasholdValue = LoadThreasholdValue(matrixClauseColumn.PositiveThreasholdValue, msd, configurableParametersDict, functionParametersDict);

            mccd.ChannelName = matrixClauseColumn.ChannelName;
            mccd.Index = matrixClauseColumn.Index;

            mccd.ResetToNonChanged();
            return mccd;
        }

        /// <summary>
        /// A result column ties the matrix to a test and, optionally, a reagent. Its
        /// IdMatrixAutoFill id is copied as is; no MatrixAutoFillFunction is loaded here.
        /// </summary>
        public static ResultInterpretationMatrixResultColumnDescription LoadMatrixResultColumn(MatrixResultColumn matrixResultColumn, Dictionary<long, ReagentDescription> reagentsDict, Dictionary<long, TestDescription> testsDict)
        {
            if (matrixResultColumn == null)
            {
                return null;
            }
            ResultInterpretationMatrixResultColumnDescription mxd = new ResultInterpretationMatrixResultColumnDescription
            {
                Id = matrixResultColumn.Id
            };


            if (matrixResultColumn.IdReagent.HasValue && reagentsDict.ContainsKey(matrixResultColumn.IdReagent.Value))
            {
                mxd.Reagent = reagentsDict[matrixResultColumn.IdReagent.Value];
            }

            // IdTest is not nullable, so every stored result column names a test.
            // SaveMatrixResultColumn later requires Test to be set, because it reads Test.Id
            // without a null check.
            if (testsDict.ContainsKey(matrixResultColumn.IdTest))
            {
                mxd.Test = testsDict[matrixResultColumn.IdTest];
            }

            mxd.IdMatrixAutoFill = matrixResultColumn.IdMatrixAutoFill;
            mxd.Index = matrixResultColumn.Index;

            mxd.ResetToNonChanged();
            return mxd;
        }

        /// <summary>
        /// A threshold carries a literal ThreasholdValue and can also refer to a configurable
        /// parameter, a function parameter, or both. Each reference is resolved from the
        /// methodic-wide dictionaries.
        /// </summary>
        public static ThreasholdValueDescription LoadThreasholdValue(MatrixClauseColumnThreasholdValue threasholdValue, ResultIntepretationMatrixSourceDescription msd, Dictionary<long, ConfigurableParameterDescription> configurableParametersDict, Dictionary<long, ResultCalculationFunctionResultDescription> functionParametersDict)
        {
            if (threasholdValue == null)
            {
                return null;
            }
            ThreasholdValueDescription tvd = new ThreasholdValueDescription
                                             {
                                                 Id = threasholdValue.Id
                                             };

            if (threasholdValue.IdConfigurableParameter.HasValue && configurableParametersDict.ContainsKey(threasholdValue.IdConfigurableParameter.Value))
            {
                tvd.ConfigurableParameter = configurableParametersDict[threasholdValue.IdConfigurableParameter.Value];
            }

            if (threasholdValue.IdResultFunctionParameter.HasValue && functionParametersDict.ContainsKey(threasholdValue.IdResultFunctionParameter.Value))
            {
                tvd.ResultFunctionParameter = functionParametersDict[threasholdValue.IdResultFunctionParameter.Value];
            }

            tvd.ThreasholdValue = threasholdValue.ThreasholdValue;

            tvd.ResetToNonChanged();
            return tvd;
        }

        /// <summary>
        /// Fetches the row by id and delegates. An unknown id yields null.
        /// </summary>
        public static ResultCalculationFunctionDescription LoadResultCalculationFunction(long id, Dictionary<long, TestDescription> testsDict, Dictionary<long, ResultCalculationFunctionResultDescription> functionParametersDict)
        {
            return LoadResultCalculationFunction(ResultCalculationFunction.SingleOrDefault(o => o.Id == id), testsDict, functionParametersDict);
        }

        /// <summary>
        /// Builds the result calculation function. When functionParametersDict is not null, every
        /// result parameter is registered in it so matrices can resolve IdResultFunctionParameter.
        /// Two parameters with the same Id would make Add throw.
        /// </summary>
        public static ResultCalculationFunctionDescription LoadResultCalculationFunction(ResultCalculationFunction function, Dictionary<long, TestDescription> testsDict, Dictionary<long, ResultCalculationFunctionResultDescription> functionParametersDict)
        {
            if (function == null)
            {
                return null;
            }

            ResultCalculationFunctionDescription rcfd = new ResultCalculationFunctionDescription
                                                        {
                                                            Id = function.Id
                                                        };

            // When IdResource is set, the Resource navigation is expected to exist, since its Name
            // is read without a null check. FileName then holds the resource name rather than an
            // id.
            if (function.IdResource.HasValue)
            {
                rcfd.FileName = function.Resource.Name;
            }

            // Only tests already in testsDict become calculated tests. Tests linked to the
            // function but absent from the methodic's own tests are dropped.
            foreach (Test t in function.Tests)
            {
                if (testsDict.ContainsKey(t.Id))
                {
                    rcfd.CalculatedTests.Add(testsDict[t.Id]);
                }
            }

            foreach (ResultFunctionParameter rfp in function.ResultFunctionParameters)
            {
                ResultCalculationFunctionResultDescription rcfrd = LoadResultCalculationFunctionResult(rfp);
                // A null dictionary is allowed here and skips registration, so callers that need
                // only the function description can pass null.
                if (functionParametersDict != null)
                {
                    functionParametersDict.Add(rcfrd.Id, rcfrd);
                }
                rcfd.CalculatedResults.Add(rcfrd);
            }

            rcfd.ResetToNonChanged();
            return rcfd;
        }

        /// <summary>
        /// Fetches the parameter row by id and delegates; an unknown id yields null.
        /// </summary>
        public static ResultCalculationFunctionResultDescription LoadResultCalculationFunctionResult(long id)
        {
            return LoadResultCalculationFunctionResult(ResultFunctionParameter.SingleOrDefault(o => o.Id == id));
        }

        /// <summary>
        /// ParameterType is cast from the stored integer to DeviceDriverLib.E_ValueType. Each of
        /// the four IsFor/IsShow flags is true for any non-zero value.
        /// </summary>
        public static ResultCalculationFunctionResultDescription LoadResultCalculationFunctionResult(ResultFunctionParameter rfp)
        {
            if (rfp == null) return null;

            ResultCalculationFunctionResultDescription rcfrd = new ResultCalculationFunctionResultDescription
                                                               {
                                                                   Id = rfp.Id,
                                                               };

            if (!String.IsNullOrEmpty(rfp.Guid))
            {
                rcfrd.Guid = new Guid(rfp.Guid);
            }
            rcfrd.Designation = rfp.Designation;
            rcfrd.ParameterType = (DeviceDriverLib.E_ValueType)rfp.Type;
            rcfrd.IsForEachPoint = rfp.IsForEachPoint == 0 ? false : true;
            rcfrd.IsForEachChannel = rfp.IsForEachChannel == 0 ? false : true;
            rcfrd.IsForEachSample = rfp.IsForEachSample == 0 ? false : true;
            rcfrd.IsShowWithResults = rfp.IsShowWithResults == 0 ? false : true;
            rcfrd.Name1 = rfp.Name1;
            rcfrd.Name2 = rfp.Name2;
            rcfrd.ResetToNonChanged();
            return rcfrd;
        }

        /// <summary>
        /// Fetches the group by id and delegates; an id matching no row gives null.
        /// </summary>
        public static MethodicGroupDescription LoadMethodicGroup(long id)
        {
            return LoadMethodicGroup(MethodicGroup.SingleOrDefault(o => o.Id == id));
        }

        public static MethodicGroupDescription LoadMethodicGroup(MethodicGroup mg)
        {
            if (mg == null) return null;

            MethodicGroupDescription mgd = new MethodicGroupDescription
                                               {
                                                   Id = mg.Id,
                                                   Name1 = mg.Name1,
                                                   Name2 = mg.Name2,
                                                   Description = mg.Description
                                               };

            if (!String.IsNullOrEmpty(mg.Guid))
                mgd.Guid = new Guid(mg.Guid);

            mgd.ResetToNonChanged();
            return mgd;
        }

        /// <summary>
        /// Fetches by id and delegates. LoadMethodic relies on this to return null when the
        /// methodic has no matching MethodicCmptGroup, which then leaves the device value
        /// dictionary empty.
        /// </summary>
        public static MethodicCompatibilityDescription LoadMethodicCmptGroup(long id)
        {
            return LoadMethodicCmptGroup(MethodicCmptGroup.SingleOrDefault(o => o.Id == id));
        }

        public static MethodicCompatibilityDescription LoadMethodicCmptGroup(MethodicCmptGroup mcg)
        {
            if (mcg == null) return null;

            // The analysis template is loaded with its own id query, so a MethodicCmptGroup
            // description always carries its template or null.
            MethodicCompatibilityDescription mcgd = new MethodicCompatibilityDescription
                                                   {
                                                       Id = mcg.Id,
                                                       Name1 = mcg.Name1,
                                                       Name2 = mcg.Name2,
                                                       Description =  mcg.Description,
                                                       AnalisysTemplate = LoadAnalisysTemplate(mcg.IdAnalisysTemplate)
                                                   };

            if (!String.IsNullOrEmpty(mcg.Guid))
                mcgd.Guid = new Guid(mcg.Guid);

            mcgd.ResetToNonChanged();
            return mcgd;
        }

        public static AnalisysTemplateDescription LoadAnalisysTemplate(long id)
        {
            return LoadAnalisysTemplate(AnalisysTemplate.SingleOrDefault(o => o.Id == id));
        }

        /// <summary>
        /// Copies the template row. FileName is the resource's Name and is set only when a Resource
        /// row is attached.
        /// </summary>
        public static AnalisysTemplateDescription LoadAnalisysTemplate(AnalisysTemplate tp)
        {
            if (tp == null) return null;

            AnalisysTemplateDescription atd = new AnalisysTemplateDescription
                                                  {
                                                      Id = tp.Id,
                                                      Name = tp.Name,
                                                      DeviceModelName = tp.DeviceModelName
                                                  };

            if (!String.IsNullOrEmpty(tp.Guid))
                atd.Guid = new Guid(tp.Guid);

            if (tp.Resource != null)
                atd.FileName = tp.Resource.Name;

            atd.ResetToNonChanged();
            return atd;
        }

        /// <summary>
        /// Copies an auto-fill function and its enumerable value mappings. IsForEnumTest is true
        /// only for a stored 1. This loader is not called from LoadMethodic, which keeps only
        /// IdMatrixAutoFill on result columns.
        /// </summary>
        public static MatrixAutoFillFunctionDescription LoadMatrixAutoFillFunction(MatrixAutoFillFunction maff)
        {
            if (maff == null) return null;

            MatrixAutoFillFunctionDescription mafd = new MatrixAutoFillFunctionDescription
            {
                Id = maff.Id,
                Name = maff.Name,
                Description = maff.Description,
                ClassPath = maff.ClassPath,
                ExePath = maff.ExePath,
                IsForEnumTest = maff.IsForEnumTest == 1 ? true : false
            };

            if (!String.IsNullOrEmpty(maff.Guid))
                mafd.Guid = new Guid(maff.Guid);

            // Each mapping row becomes a MatrixAutoFillValueDescription with a freshly loaded
            // EnumerableValueDescription. These instances are separate from the shared available
            // values that tests use.
            foreach (MatrixAutoFillEnumValue mafev in maff.MatricesAutoFillEnumValue)
            {
                mafd.Values.Add(LoadMatrixAutoFillValue(mafev));
            }

            mafd.ResetToNonChanged();
            return mafd;
        }

        public static MatrixAutoFillValueDescription LoadMatrixAutoFillValue(MatrixAutoFillEnumValue mafev)
        {
            if (mafev == null) return null;

            // mafev.EnumerableValue is passed to LoadEnumerableValue, which has no null check, so
            // every mapping row needs its enumerable value.
            MatrixAutoFillValueDescription mafvd = new MatrixAutoFillValueDescription
                                                   {
                                                       Id = mafev.Id,
                                                       ValueCode = mafev.ValueCode,
                                                       EnumerableValue = LoadEnumerableValue(mafev.EnumerableValue)
                                                   };

            mafvd.ResetToNonChanged();

            if (!String.IsNullOrEmpty(mafev.Guid))
                mafvd.Guid = new Guid(mafev.Guid);

            return mafvd;
        }

        /// <summary>
        /// Fetches the parameter row by id and delegates to the entity overload further down.
        /// </summary>
        public static ConfigurableParameterDescription LoadConfigurableParameter(long id)
        {
            return LoadConfigurableParameter(ConfigurableParameter.SingleOrDefault(o => o.Id == id));
        }

        /// <summary>
        /// Copies a filter function and its parameter definitions. It is not used by LoadMethodic,
        /// which keeps only IdFilterFunction and the parameter values.
        /// </summary>
        public static FilterFunctionDescription LoadFilterFunction(FilterFunction ff)
    {
            if (ff == null) return null;
            FilterFunctionDescription ffd = new FilterFunctionDescription
                                            {
                                                Id = ff.Id,
                                                Name = ff.Name,
                                                ExePath = ff.ExePath,
                                                ClassPath = ff.ClassPath,
                                                Description = ff.Description,
                                                DeviceModelName = ff.DeviceModelName
                                            };

            if (!String.IsNullOrEmpty(ff.Guid))
                ffd.Guid = new Guid(ff.Guid);

            foreach (FilterFunctionParameter ffp in ff.FilterFunctionParameters)
            {
                ffd.Parameters.Add(LoadFilterFunctionParameter(ffp));
            }

            ffd.ResetToNonChanged();
            return ffd;
        }

        public static FilterFunctionParameterDescription LoadFilterFunctionParameter(FilterFunctionParameter ffp)
        {
            if (ffp == null) return null;

            FilterFunctionParameterDescription ffpd = new FilterFunctionParameterDescription
                                                      {
                                                          Id = ffp.Id,
                                                          Name = ffp.Name,
                                                          Designation = ffp.Designation
                                                      };

            if (!String.IsNullOrEmpty(ffp.Guid))
                ffpd.Guid = new Guid(ffp.Guid);

            ffpd.ResetToNonChanged();
            return ffpd;
        }

        /// <summary>
        /// IdParameter keeps the raw FilterFunctionParameter id; the parameter definition is not
        /// resolved here.
        /// </summary>
        public static FilterFunctionParameterValueDescription LoadFilterFunctionParameterValue(FilterFunctionParameterValue ffpv)
        {
            if (ffpv == null) return null;

            FilterFunctionParameterValueDescription ffpvd = new FilterFunctionParameterValueDescription
                                                            {
                                                                Id = ffpv.Id,
                                                                ParameterValue = ffpv.Value,
                                                                IdParameter = ffpv.IdFilterFunctionParameter
                                                            };

            if (!String.IsNullOrEmpty(ffpv.Guid))
                ffpvd.Guid = new Guid(ffpv.Guid);

            ffpvd.ResetToNonChanged();
            return ffpvd;
        }

        public static ConfigurableParameterDescription LoadConfigurableParameter(ConfigurableParameter cp)
        {
            if (cp == null) return null;

            // ParameterType is cast to DeviceDriverLib.E_ValueType. IsSerieValue is true for any
            // non-zero value, and Value is copied as stored.
            ConfigurableParameterDescription cpd = new ConfigurableParameterDescription
                                                   {
                                                       Id = cp.Id,
                                                       Name1 = cp.Name1,
                                                       Name2 = cp.Name2,
                                                       Designation = cp.Designation,
                                                       ParameterType = (DeviceDriverLib.E_ValueType)cp.Type,
                                                       IsSerieValue = cp.IsSerieValue == 0 ? false : true,
                                                       Value = cp.Value
                                                   };

            if (!String.IsNullOrEmpty(cp.Guid))
                cpd.Guid = new Guid(cp.Guid);

            cpd.ResetToNonChanged();
            return cpd;
        }

        /// <summary>
        /// A missing id does not give null. The lookup falls back to a new, unsaved ReactionMix, so
        /// the result is a description built from a blank entity.
        /// </summary>
        public static ReactionMixDescription LoadReactionMix(long id, Dictionary<long, ChannelDescription> channelsDict, Dictionary<long, TestDescription> testsDict)
        {
            ReactionMix rm = ReactionMix.SingleOrDefault(o => o.Id == id) ?? new ReactionMix();
            return LoadReactionMix(rm, channelsDict, testsDict);
        }

        /// <summary>
        /// Builds a reaction mix and registers each of its channels in channelsDict, a side effect
        /// that LoadMethodic depends on for matrix clause columns. channelsDict must not be null,
        /// and a channel Id seen twice across mixes makes Add throw.
        /// </summary>
        public static ReactionMixDescription LoadReactionMix(ReactionMix rm, Dictionary<long, ChannelDescription> channelsDict, Dictionary<long, TestDescription> testsDict)
        {
            if (rm == null) return null;

            ReactionMixDescription rmd = new ReactionMixDescription
                                         {
                                             Id = rm.Id,
                                             Name1 = rm.Name1,
                                             Name2 = rm.Name2,
                                             Designation = rm.Designation
                                         };

            if (!String.IsNullOrEmpty(rm.Guid))
                rmd.Guid = new Guid(rm.Guid);

            rmd.Channels.Clear();
            foreach (Channel c in rm.Channels)
            {
                ChannelDescription cd = LoadChannel(c, testsDict);
                if (cd != null)
                {
                    rmd.Channels.Add(cd);
                    channelsDict.Add(cd.Id, cd);
                }
            }

            rmd.ResetToNonChanged();
            return rmd;
        }

        public static ReagentDescription LoadReagent(long id)
        {
            return LoadReagent(Reagent.SingleOrDefault(o => o.Id == id));
        }

        /// <summary>
        /// Type and Constraint are cast from their stored integers. Order comes from the
        /// ReagentOrder column.
        /// </summary>
        public static ReagentDescription LoadReagent(Reagent r)
        {
            if (r == null) return null;

            ReagentDescription rd = new ReagentDescription
                                    {
                                        Id = r.Id,
                                        Name1 = r.Name1,
                                        Name2 = r.Name2,
                                        Type = (E_ReagentType)r.Type,
                                        Order = r.ReagentOrder,
                                        Designation = r.Designation,
                                        Constraint = (E_ReagentConstraint)r.RequireConstraint
                                    };

            if (!String.IsNullOrEmpty(r.Guid))
                rd.Guid = new Guid(r.Guid);

            rd.ResetToNonChanged();
            return rd;
        }

        /// <summary>
        /// Fetches the channel by id and delegates; an unknown id yields null.
        /// </summary>
        public static ChannelDescription LoadChannel(long id, Dictionary<long, TestDescription> testsDict)
        {
            return LoadChannel(Channel.SingleOrDefault(o => o.Id == id), testsDict);
        }

        public static ChannelDescription LoadChannel(Channel c, Dictionary<long, TestDescription> testsDict)
        {
            if (c == null) return null;

            // IsVKO is true for any non-zero stored value, and CalibrationPriority and both
            // bindings are copied as stored.
            ChannelDescription cd = new ChannelDescription
                                    {
                                        Id = c.Id,
                                        Name = c.Name,
                                        CalibrationPriority = c.CalibrationPriority,
                                        ChannelBinding1 = c.ChannelBinding1,
                                        ChannelBinding2 = c.ChannelBinding2,
                                        IsVKO = c.IsVKO == 0 ? false : true
                                    };

            if (!String.IsNullOrEmpty(c.Guid)) cd.Guid = new Guid(c.Guid);

            // The detecting test is optional. It is resolved only from tests already loaded for
            // the methodic, so a test outside testsDict leaves Test null.
            if (c.IdTestDetecting.HasValue && testsDict.ContainsKey(c.IdTestDetecting.Value))
            {
                cd.Test = testsDict[c.IdTestDetecting.Value];
            }

            

            cd.ResetToNonChanged();
            return cd;
        }

        public static ChannelSettingsDescription LoadChannelSettings(ChannelSetting cs)
        {
            if (cs == null) return null;

            ChannelSettingsDescription csd = new ChannelSettingsDescription
            {
                Id = cs.Id,
                ChannelName = cs.ChannelName,
                CalculationSettings = cs.CalculationSettings
            };

            if (!String.IsNullOrEmpty(cs.Guid))
                csd.Guid = new Guid(cs.Guid);

            csd.ResetToNonChanged();
            return csd;
        }

        public static TestDescription LoadTest(long id, Dictionary<long, EnumerableValueDescription> availableValuesDict)
        {
            return LoadTest(Test.SingleOrDefault(o => o.Id == id), availableValuesDict);
        }

        /// <summary>
        /// Builds a test and its list of allowed enumerable values. availableValuesDict must not be
        /// null: it is both read and written, so repeated values across tests share one instance.
        /// </summary>
        public static TestDescription LoadTest(Test t, Dictionary<long, EnumerableValueDescription> availableValuesDict)
        {
            if (t == null) return null;

            TestDescription td = new TestDescription
                                 {
                                     Id = t.Id,
                                     Name1 = t.Name1,
                                     Name2 = t.Name2,
                                     Designation = t.Designation,
                                     Unit1 = t.Unit1,
                                     Unit2 = t.Unit2,
                                     Code = t.Code,
                                     TestType = (DeviceDriverLib.E_ValueType)t.Type
                                 };

            if (!String.IsNullOrEmpty(t.Guid))
                td.Guid = new Guid(t.Guid);

            td.AvailableValues.Clear();
            foreach (TestAvailableValue tav in t.TestAvailableValues)
            {
                // Link rows without an EnumerableValue are skipped silently.
                if (tav.EnumerableValue != null)
                {
                    EnumerableValueDescription evd;
                    // An existing entry is reused; otherwise the value is loaded once and cached.
                    // If tests A and B both allow value 7, A loads it and B receives the same
                    // EnumerableValueDescription object.
                    if (availableValuesDict.ContainsKey(tav.EnumerableValue.Id))
                    {
                        evd = availableValuesDict[tav.EnumerableValue.Id];
                    }
                    else
                    {

                        evd = LoadEnumerableValue(tav.EnumerableValue);
                        availableValuesDict.Add(evd.Id, evd);
                    }

                    td.AvailableValues.Add(evd);
                }
            }

            td.ResetToNonChanged();
            return td;
        }

        #endregion

        #region Merge

        /// <summary>
        /// Unlike the Body variants, this writes the fields and saves the row immediately. The Guid
        /// is stored as its string form, whatever its value.
        /// </summary>
        public static void MergeMethodicGroup(MethodicGroupDescription mgd, MethodicGroup mg)
        {
            mg.Name1 = mgd.Name1;
            mg.Name2 = mgd.Name2;
            mg.Description = mgd.Description;
            mg.Guid = mgd.Guid.ToString();
            mg.Save();
        }

        /// <summary>
        /// Copies fields only and does not save. MergeMethodicCmptGroup adds the template id and
        /// saves.
        /// </summary>
        public static void MergeMethodicCmptGroupBody(MethodicCompatibilityDescription mcgd, MethodicCmptGroup mcg)
        {
            mcg.Name1 = mcgd.Name1;
            mcg.Name2 = mcgd.Name2;
            mcg.Description = mcgd.Description;
            mcg.Guid = mcgd.Guid.ToString();
        }

        /// <summary>
        /// Copies the body, sets IdAnalisysTemplate from the description, then saves. The template
        /// row itself is not written here.
        /// </summary>
        public static void MergeMethodicCmptGroup(MethodicCompatibilityDescription mcgd, MethodicCmptGroup mcg)
        {
            MergeMethodicCmptGroupBody(mcgd, mcg);
            mcg.IdAnalisysTemplate = mcgd.IdAnalisysTemplate;

            mcg.Save();
        }

        /// <summary>
        /// Copies methodic fields onto the entity without saving; SaveMethodic saves afterwards. A
        /// description still holding Guid.Empty receives a new Guid here, so every saved methodic
        /// row gets a Guid string.
        /// </summary>
        public static void MergeMethodicBody(MethodicDescription md, Methodic methodic)
        {
            if (md.Guid == EmptyGuid) md.Guid = Guid.NewGuid();
            methodic.Guid = md.Guid.ToString();
            methodic.Name1 = md.Name1;
            methodic.Name2 = md.Name2;
            methodic.ShortName1 = md.ShortName1;
            methodic.ShortName2 = md.ShortName2;
            methodic.Code = md.Code;
            methodic.Status = (int)md.Status;
            methodic.IsAllowReuseCalibration = md.IsAllowReuseCalibration ? 1 : 0;
            methodic.IsUseIntermideateProcessing = md.IsUseIntermideateProcessing ? 1 : 0;
            methodic.IdFilterFunction = md.IdFilterFunction;
            methodic.IdMethodicGroup = md.IdMethodicGroup;
            methodic.IdMethodicCmptGroup = md.IdMethodicCmptGroup;
            // This only writes PublicationDate to debug output; no column of the entity receives
            // that value here.
            System.Diagnostics.Debug.WriteLine(String.Format("md.PublicationDate={0}", md.PublicationDate));
        }

        /// <summary>
        /// Writes a methodic tree back to the database and returns the methodic Id. The methodic
        /// row goes first so md.Id exists for children. Tests, configurable parameters, reagents,
        /// reaction mixes with their channels, and the result calculation function follow. Matrices
        /// come after them because their columns read the Id of those saved descriptions. With
        /// isSaveAsNew every row is inserted fresh with new Guids, full collections are walked, and
        /// nothing is deleted. Otherwise only changed items are written and RemovedItems are
        /// deleted at the end.
        /// </summary>
        public static long SaveMethodic(MethodicDescription md, long? idPrintTemplateRes1, long? idPrintTemplateRes2, long? idResultCalculationFunctionRes, bool isSaveAsNew)
        {
            // In copy mode a blank entity is always used. Otherwise an Id that matches no row,
            // including 0 for a never-saved methodic, also falls back to a blank entity, which
            // inserts a new row.
            Methodic methodic = isSaveAsNew
                                    ? new Methodic()
                                    : Methodic.SingleOrDefault(o => o.Id == md.Id) ?? new Methodic();

            // The methodic row write is skipped only when the methodic already exists, is
            // unchanged, is not being copied and both print template ids match the stored ones.
            // For example, Id 12, IsChanged false, res1 3 equal to IdResource 3, and both res2
            // values null skips the write. Child collections are still processed either way.
            bool isUnchanged = md.Id > 0 && !md.IsChanged && !isSaveAsNew &&
                               idPrintTemplateRes1 == methodic.IdResource &&
                               idPrintTemplateRes2 == methodic.IdResource2;

            if (!isUnchanged)
            {
                // LastStatusChangeDate is stamped only when the entity is new; later saves of an
                // existing row leave it as it was.
                if (methodic.IsNew())
                {
                    methodic.LastStatusChangeDate = DateTime.Now;
                }

                methodic.IdResource = idPrintTemplateRes1;
                methodic.IdResource2 = idPrintTemplateRes2;
                // Copy mode always replaces the Guid, so the copy never shares the source
                // methodic's identity. MergeMethodicBody then writes it to the row.
                if (isSaveAsNew)
                {
                    md.Guid = Guid.NewGuid();
                }
                MergeMethodicBody(md, methodic);


                methodic.ModifiedOn = DateTime.Now;

                // Saving assigns the row Id, which is copied back so every child below is stamped
                // with it. The Guid is reread from the row so the description matches what was
                // stored.
                methodic.Save();
                md.Id = methodic.Id;
                if (!String.IsNullOrEmpty(methodic.Guid))
                {
                    md.Guid = new Guid(methodic.Guid);
                }
            }

            // Outside copy mode only ChangedItems are saved. In copy mode every parameter is
            // saved, because each must become a new row under the new methodic.
            IEnumerable<ConfigurableParameterDescription>
                configurableParameters = isSaveAsNew ? (IEnumerable<ConfigurableParameterDescription>)md.ConfigurableParameters : md.ConfigurableParameters.ChangedItems;
            
            foreach (ConfigurableParameterDescription cpd in configurableParameters)
            {
                SaveConfigurableParameter(cpd, md.Id, isSaveAsNew);
            }

            IEnumerable<ReagentDescription> reagents = isSaveAsNew ? (IEnumerable<ReagentDescription>)md.Reagents : md.Reagents.ChangedItems;
            foreach (ReagentDescription rd in reagents)
                    {
                SaveReagent(md.Id, rd, isSaveAsNew);
            }

            // Every test is passed on, not just changed ones: SaveTest decides for itself whether
            // to write the row, and it still rewrites available values when those changed.
            foreach (TestDescription td in md.Tests)
            {
                SaveTest(md.Id, td, isSaveAsNew);
            }

            // Reaction mixes follow tests. SaveReactionMix saves its channels, and channels refer
            // to their detecting test.
            foreach (ReactionMixDescription rmd in md.ReactionMixes)
            {
                SaveReactionMix(rmd, md.Id, isSaveAsNew);
            }

            // The function is saved after tests because it stamps IdResultCalculationFunction on
            // each calculated test looked up by td.Id. In copy mode that Id is already the new
            // test's Id.
            if (md.ResultCalculationFunction != null)
            {
                SaveResultCalculationFunction(md.ResultCalculationFunction, md.Id, idResultCalculationFunctionRes, isSaveAsNew);
            }

            // Matrices are saved after tests, reaction mixes, the function, configurable
            // parameters and reagents, because their columns, sources and thresholds write the Id
            // of those descriptions as foreign keys.
            foreach (ResultInterpretationMatrixDescription mxd in md.Matrixes)
            {
                SaveResultInterpretationMatrix(md.Id, mxd, isSaveAsNew);
            }

            foreach (GraphDescription gd in md.Graphs)
            {
                SaveGraph(gd, md.Id, isSaveAsNew);
            }

            foreach (ChannelSettingsDescription csd in md.ChannelsSettings)
            {
                SaveChannelSettings(csd, md.Id, isSaveAsNew);
            }

            foreach (FilterFunctionParameterValueDescription ffpv in isSaveAsNew ? (IEnumerable<FilterFunctionParameterValueDescription>)md.FilterFunctionParameterValues : md.FilterFunctionParameterValues.ChangedItems)
            {
                SaveFilterFunctionParameterValue(ffpv, md.Id, isSaveAsNew);
            }

            // For each biomaterial id, a link row is inserted only if none exists yet for this
            // methodic, so saving the same id twice creates no duplicate link.
            IEnumerable<long> biomaterialIds = isSaveAsNew ? (IEnumerable<long>)md.BiomaterialIds : md.BiomaterialIds.ChangedItems;
            foreach (long id in biomaterialIds)
            {
                MethodicBiomaterial mb = MethodicBiomaterial.SingleOrDefault(o => o.IdMethodic == md.Id && o.IdBiomaterial == id);
                if (mb == null)
                {
                    mb = new MethodicBiomaterial
                             {
                                 IdMethodic = md.Id,
                                 IdBiomaterial = id
                             };
                    mb.Save();
                }
            }

            // Deletions run only outside copy mode, where the rows of the source methodic must
            // stay intact. Items with Id 0 or less were never stored and are skipped.
            if (!isSaveAsNew)
            {
                if (md.BiomaterialIds.RemovedItems.Count > 0)
                {
                    // All removed biomaterial links are deleted in one statement, restricted to
                    // this methodic and to biomaterial ids in RemovedItems.
                    new Delete<MethodicBiomaterial>(new MethodicConstructorDB().Provider)
                        .Where<MethodicBiomaterial>(o => o.IdMethodic == md.Id)
                        .And(MethodicBiomaterialTable.IdBiomaterialColumn).In(md.BiomaterialIds.RemovedItems)
                        .Execute();
                }

                foreach (ChannelSettingsDescription csd in md.ChannelsSettings.RemovedItems)
                {
                    if (csd.Id > 0)
                    {
                        ChannelSetting.Delete(o => o.Id == csd.Id);
                    }
                }

                foreach (GraphDescription gd in md.Graphs.RemovedItems)
                {
                    if (gd.Id > 0)
                    {
                        GraphManager.Remove(gd.Id);
                    }
                }

                // Removed matrices are deleted before removed tests, reaction mixes, reagents and
                // configurable parameters, the items their columns and thresholds can point at.
                foreach (ResultInterpretationMatrixDescription rimd in md.Matrixes.RemovedItems)
                {
                    if (rimd.Id > 0)
                    {
                        ResultInterpretationMatrixManager.Remove(rimd.Id);
                    }
                }

                foreach (TestDescription td in md.Tests.RemovedItems)
                {
                    if (td.Id > 0)
                    {
                        TestManager.Remove(td.Id);
                    }
                }

                foreach (ReactionMixDescription rmd in md.ReactionMixes.RemovedItems)
                {
                    if (rmd.Id > 0)
                    {
                        ReactionMixManager.Remove(rmd.Id);
                    }
                }

                foreach (ReagentDescription rd in md.Reagents.RemovedItems)
                {
                    if (rd.Id > 0)
                    {
                        Reagent.Delete(o => o.Id == rd.Id);
                    }
                }

                foreach (ConfigurableParameterDescription cpd in md.ConfigurableParameters.RemovedItems)
                {
                    if (cpd.Id > 0)
                    {
                        // Series values keyed by the parameter are deleted before the parameter
                        // row itself.
                        SerieValue.Delete(o => o.IdConfParam == cpd.Id);
                        ConfigurableParameter.Delete(o => o.Id == cpd.Id);
                    }
                }

                foreach (var ffpvd in md.FilterFunctionParameterValues.RemovedItems)
                {
                    if (ffpvd.Id > 0)
                    {
                        FilterFunctionParameterValue.Delete(o => o.Id == ffpvd.Id);
                    }
                }
            }

            // The returned Id is the saved methodic's Id, which in copy mode differs from the one
            // the description held on entry.
            md.ResetToNonChanged();
            return md.Id;
        }

        /// <summary>
        /// Copies graph fields and the owning methodic id without saving; SaveGraph saves.
        /// </summary>
        public static void MergeGraphBody(GraphDescription gd, Graph g, long idMethodic)
        {
            g.Name1 = gd.Name1;
            g.Name2 = gd.Name2;
            g.Designation = gd.Designation;
            g.IdMethodic = idMethodic;
        }

        /// <summary>
        /// Writes the graph row when it is new, changed or copied, then handles its components. As
        /// with the other savers, the row write is guarded but the child pass always runs.
        /// </summary>
        public static long SaveGraph(GraphDescription gd, long idMethodic, bool isSaveAsNew)
        {
            if (gd.Id <= 0 || gd.IsChanged || isSaveAsNew)
            {
                Graph g = isSaveAsNew
                              ? new Graph()
                              : Graph.SingleOrDefault(o => o.Id == gd.Id) ?? new Graph();

                // A copied graph gets a fresh Guid before the merge; MergeGraphBody does not copy
                // the Guid to the row, so the read-back below takes whatever the row holds.
                if (isSaveAsNew) gd.Guid = Guid.NewGuid();

                MergeGraphBody(gd, g, idMethodic);
                g.Save();

                gd.Id = g.Id;
                if (!String.IsNullOrEmpty(g.Guid)) gd.Guid = new Guid(g.Guid);
            }

            IEnumerable<GraphComponentDescription> components = isSaveAsNew ? (IEnumerable<GraphComponentDescription>)gd.Components : gd.Components.ChangedItems;
            
            // Outside copy mode, removed components are deleted before changed ones are saved.
            if (!isSaveAsNew)
            {
                foreach (GraphComponentDescription gcd in gd.Components.RemovedItems)
                {
                    if (gcd.Id > 0)
                    {
                        GraphComponent.Delete(o => o.Id == gcd.Id);
                    }
                }
            }

            // Components are saved under gd.Id, which at this point is the Id of the row just
            // written when a write happened.
            foreach (GraphComponentDescription gcd in components)
            {
                SaveGraphComponent(gcd, gd.Id, isSaveAsNew);
            }

            gd.ResetToNonChanged();
            return gd.Id;
        }

        /// <summary>
        /// Writes every field and saves immediately. The color is stored as "A;R;G;B" in decimal,
        /// the format LoadGraphComponent parses back; opaque red becomes "255;255;0;0". The new row
        /// Id and the stored Guid are copied back onto the description.
        /// </summary>
        public static void MergeGraphComponent(GraphComponentDescription gcd, GraphComponent gc, long idGraph)
        {
                            gc.Name1 = gcd.Name1;
                            gc.Name2 = gcd.Name2;
                            gc.Designation = gcd.Designation;
                            gc.Type = (int)gcd.Type;
            gc.Thickness = (int)gcd.ThicknessType;
            gc.DashType = (int) gcd.DashType;

                            gc.Color = String.Format("{0};{1};{2};{3}",
                                                     gcd.StrokeColor.A,
                                                     gcd.StrokeColor.R,
                                                     gcd.StrokeColor.G,
                                                     gcd.StrokeColor.B);
                            gc.IdGraph = idGraph;
            

                            gc.Save();

                            gcd.Id = gc.Id;
                            if (!String.IsNullOrEmpty(gc.Guid)) gcd.Guid = new Guid(gc.Guid);
            gcd.ResetToNonChanged();

                        }

        /// <summary>
        /// Saves a component only when new, changed or copied. An id that no longer matches a row
        /// falls back to a new entity and inserts it.
        /// </summary>
        public static long SaveGraphComponent(GraphComponentDescription gcd, long idGraph, bool isSaveAsNew)
        {
            if (gcd.Id <= 0 || gcd.IsChanged || isSaveAsNew)
            {
                GraphComponent gc = isSaveAsNew
                          ? new GraphComponent()
                                   : GraphComponent.SingleOrDefault(o => o.Id == gcd.Id);
                

                if (gc == null)
                {
                    gc = new GraphComponent();
                }

                if (isSaveAsNew) gcd.Guid = Guid.NewGuid();

                MergeGraphComponent(gcd, gc, idGraph);
            }

            return gcd.Id;
        }

        /// <summary>
        /// Copies the matrix name, reagent flag and owning methodic id without saving;
        /// SaveResultInterpretationMatrix saves.
        /// </summary>
        public static void MergeResultInterpretationMatrixBody(
            ResultInterpretationMatrixDescription rimd,
            ResultInterpretationMatrix rim,
            long methodicId)
        {
            rim.IdMethodic = methodicId;
            rim.Name = rimd.Name;
            rim.IsForReagents = rimd.IsForReagents ? 1 : 0;
        }

        /// <summary>
        /// Saves a matrix and all its parts in dependency order: sources before clause columns,
        /// which read MatrixSource.Id; columns before records, whose values read the column Id; and
        /// the matrix row first so rimd.Id exists for each of them.
        /// </summary>
        public static long SaveResultInterpretationMatrix(long methodicId, ResultInterpretationMatrixDescription rimd, bool isSaveAsNew)
        {
            if (rimd.Id <= 0 || rimd.IsChanged || isSaveAsNew)
            {
                ResultInterpretationMatrix rim = isSaveAsNew
                                                     ? new ResultInterpretationMatrix()
                                                          : ResultInterpretationMatrix.SingleOrDefault(
                                                              o => o.Id == rimd.Id) ?? new ResultInterpretationMatrix();

                MergeResultInterpretationMatrixBody(rimd, rim, methodicId);
                rim.Save();

                rimd.Id = rim.Id;
            }

            // Sources, result columns and biomaterial tests use ChangedItems outside copy mode.
            // Clause columns and records are walked in full below, and their own save methods skip
            // unchanged ones.
            IEnumerable<ResultIntepretationMatrixSourceDescription> sourceData = isSaveAsNew ? (IEnumerable<ResultIntepretationMatrixSourceDescription>)rimd.SourceData : rimd.SourceData.ChangedItems;
            IEnumerable<ResultInterpretationMatrixResultColumnDescription> resultColumns = isSaveAsNew ? (IEnumerable<ResultInterpretationMatrixResultColumnDescription>)rimd.ResultColumns : rimd.ResultColumns.ChangedItems;
            IEnumerable<MatrixBiomaterialTestDescription> biomaterialTests = isSaveAsNew ? (IEnumerable<MatrixBiomaterialTestDescription>)rimd.BiomaterialTests : rimd.BiomaterialTests.ChangedItems;

            // Removed records go first, then removed clause columns, result columns and sources,
            // so a row is deleted before the rows it points at.
            if (!isSaveAsNew)
            {
                foreach (MatrixBiomaterialTestDescription mbtd in rimd.BiomaterialTests.RemovedItems)
                {
                    MatrixBiomaterialTestDescription description = mbtd;
                    MatrixBiomaterial.Delete(o => o.Id == description.Id);
                }

                foreach (ResultInterpretationMatrixRecordDescription mrd in rimd.Records.RemovedItems)
                {
                    if (mrd.Id > 0)
                    {
                        ResultInterpretationMatrixRecordManager.Remove(mrd.Id);
                    }
                }

                foreach (ResultInterpretationMatrixClauseColumnDescription mccd in rimd.ClauseColumns.RemovedItems)
                {
                    if (mccd.Id > 0)
                    {
                        ResultInterpretationMatrixClauseColumnManager.Remove(mccd.Id);
                    }
                }

                foreach (ResultInterpretationMatrixResultColumnDescription mrcd in rimd.ResultColumns.RemovedItems)
                {
                    if (mrcd.Id > 0)
                    {
                        MatrixResultColumn.Delete(o => o.Id == mrcd.Id);
                    }
                }

                foreach (ResultIntepretationMatrixSourceDescription msd in rimd.SourceData.RemovedItems)
                {
                    if (msd.Id > 0)
                    {
                        MatrixSource.Delete(o => o.Id == msd.Id);
                    }
                }
            }

            foreach (ResultIntepretationMatrixSourceDescription msd in sourceData)
            {
                SaveMatrixSource(rimd.Id, msd, isSaveAsNew);
            }

            // Every clause column is visited, because an unchanged column still needs saving when
            // one of its thresholds is new or changed. SaveMatrixClauseColumn checks both.
            foreach (ResultInterpretationMatrixClauseColumnDescription mccd in rimd.ClauseColumns)
            {
                SaveMatrixClauseColumn(mccd, isSaveAsNew);
            }

            foreach (ResultInterpretationMatrixResultColumnDescription mrcd in resultColumns)
            {
                SaveMatrixResultColumn(rimd.Id, mrcd, isSaveAsNew);
            }

            foreach (ResultInterpretationMatrixRecordDescription mrd in rimd.Records)
            {
                SaveMatrixRecord(rimd.Id, mrd, isSaveAsNew);
            }

            // In copy mode the lookup is skipped and a new link row is always inserted. Outside
            // it, an existing row is left untouched, so only links without a stored row are
            // written.
            foreach (MatrixBiomaterialTestDescription mbtd in biomaterialTests)
            {
                MatrixBiomaterial matrixBiomaterial = isSaveAsNew ? null : MatrixBiomaterial.SingleOrDefault(o => o.Id == mbtd.Id);
                if (matrixBiomaterial == null)
                {
                    matrixBiomaterial = new MatrixBiomaterial
                                        {
                                            IdMatrix = rimd.Id,
                                            IdBiomaterial = mbtd.IdBiomaterial,
                                            IdTest = mbtd.IdTest
                                        };
                    matrixBiomaterial.Save();
                    mbtd.Id = matrixBiomaterial.Id;
                }
            }

            rimd.ResetToNonChanged();
            return rimd.Id;
        }

        

        /// <summary>
        /// The record row stores only its matrix id. Its content lives in clause and result value
        /// rows written afterwards under record.Id.
        /// </summary>
        public static long SaveMatrixRecord(long matrixId, ResultInterpretationMatrixRecordDescription record, bool isSaveAsNew)
        {
            if (record.Id <= 0 || record.IsChanged || isSaveAsNew)
            {
                MatrixRecord mr = isSaveAsNew
                                      ? new MatrixRecord()
                                      : MatrixRecord.SingleOrDefault(o => o.Id == record.Id) ?? new MatrixRecord();

                mr.IdMatrix = matrixId;
                mr.Save();

                record.Id = mr.Id;
            }

            // Value rows follow the same rule as the other collections: full lists in copy mode,
            // otherwise ChangedItems to save and RemovedItems to delete.
            IEnumerable<ResultInterpretationMatrixClauseValueDescription> clauseValues = isSaveAsNew ? (IEnumerable<ResultInterpretationMatrixClauseValueDescription>)record.RecordClauseValues : record.RecordClauseValues.ChangedItems;
            IEnumerable<ResultInterpretationMatrixResultValueDescription> resultValues = isSaveAsNew ? (IEnumerable<ResultInterpretationMatrixResultValueDescription>)record.RecordResultValues : record.RecordResultValues.ChangedItems;
            if (!isSaveAsNew)
            {
                foreach (ResultInterpretationMatrixClauseValueDescription mcvd in record.RecordClauseValues.RemovedItems)
                {
                    if (mcvd.Id > 0)
                    {
                        MatrixClauseValue.Delete(o => o.Id == mcvd.Id);
                    }
                }

                foreach (ResultInterpretationMatrixResultValueDescription mrvd in record.RecordResultValues.RemovedItems)
                {
                    if (mrvd.Id > 0)
                    {
                        MatrixResultValue.Delete(o => o.Id == mrvd.Id);
                    }
                }
            }

            foreach (ResultInterpretationMatrixClauseValueDescription mcvd in clauseValues)
            {
                SaveMatrixClauseValue(record.Id, mcvd, isSaveAsNew);
            }

            foreach (ResultInterpretationMatrixResultValueDescription mrvd in resultValues)
            {
                SaveMatrixResultValue(record.Id, mrvd, isSaveAsNew);
            }

            record.ResetToNonChanged();
            return record.Id;
        }

        /// <summary>
        /// Writes one clause value under its record. MatrixClauseColumn must be set, and must
        /// already be saved, because its Id is written without a null check. An unset
        /// AvailableValue stores a null id.
        /// </summary>
        public static long SaveMatrixClauseValue(long matrixRecordId, ResultInterpretationMatrixClauseValueDescription clauseValue, bool isSaveAsNew)
        {
            if (clauseValue.Id <= 0 || clauseValue.IsChanged || isSaveAsNew)
            {
                MatrixClauseValue mcv = isSaveAsNew
                                            ? new MatrixClauseValue()
                                            : MatrixClauseValue.SingleOrDefault(o => o.Id == clauseValue.Id) ??
                                              new MatrixClauseValue();

                mcv.IdMatrixRecord = matrixRecordId;
                mcv.IdAvailableValue = clauseValue.AvailableValue != null ? clauseValue.AvailableValue.Id : (long?)null;
                mcv.ClauseValue = clauseValue.ClauseValue;
                mcv.IdMatrixClauseColumn = clauseValue.MatrixClauseColumn.Id;
                mcv.Save();

                clauseValue.Id = mcv.Id;
                clauseValue.ResetToNonChanged();
            }
            return clauseValue.Id;
        }

        /// <summary>
        /// Writes one result value under its record. MatrixResultColumn must be set and saved,
        /// since its Id is read directly, and IsError is stored as 1 or 0.
        /// </summary>
        public static long SaveMatrixResultValue(long matrixRecordId, ResultInterpretationMatrixResultValueDescription resultValue, bool isSaveAsNew)
        {
            if (resultValue.Id <= 0 || resultValue.IsChanged || isSaveAsNew)
            {
                MatrixResultValue mr = isSaveAsNew
                                           ? new MatrixResultValue()
                                           : MatrixResultValue.SingleOrDefault(o => o.Id == resultValue.Id) ??
                                             new MatrixResultValue();

                mr.IdMatrixRecord = matrixRecordId;
                mr.IdAvailableValue = resultValue.AvailableValue != null ? resultValue.AvailableValue.Id : (long?)null;
                mr.TestValue1 = resultValue.TestValue1;
                mr.TestValue2 = resultValue.TestValue2;
                mr.IdMatrixResultColumn = resultValue.MatrixResultColumn.Id;
                mr.IsError = resultValue.IsError ? 1 : 0;
                mr.ErrorComment1 = resultValue.ErrorComment1;
                mr.ErrorComment2 = resultValue.ErrorComment2;

                mr.Save();

                resultValue.Id = mr.Id;
                resultValue.ResetToNonChanged();
            }
            return resultValue.Id;
        }

        /// <summary>
        /// Writes one result column. Test must be set because its Id is read directly, while
        /// Reagent may be null and then stores a null id.
        /// </summary>
        public static long SaveMatrixResultColumn(long matrixId, ResultInterpretationMatrixResultColumnDescription resultColumn, bool isSaveAsNew)
        {
            if (resultColumn.Id <= 0 || resultColumn.IsChanged || isSaveAsNew)
            {
                MatrixResultColumn mrc = isSaveAsNew
                                             ? new MatrixResultColumn()
                                             : MatrixResultColumn.SingleOrDefault(o => o.Id == resultColumn.Id) ??
                                               new MatrixResultColumn();

                mrc.IdMatrix = matrixId;
                mrc.IdReagent = resultColumn.Reagent != null ? resultColumn.Reagent.Id : (long?)null;
                mrc.IdTest = resultColumn.Test.Id;
                mrc.IdMatrixAutoFill = resultColumn.IdMatrixAutoFill;
                mrc.Index = resultColumn.Index;

                mrc.Save();

                resultColumn.Id = mrc.Id;
                resultColumn.ResetToNonChanged();
            }
            return resultColumn.Id;
        }

        /// <summary>
        /// A clause column is written when it is new, changed, copied, or when either threshold is
        /// new or changed. Thresholds are separate rows, and only this method saves them.
        /// </summary>
        public static long SaveMatrixClauseColumn(ResultInterpretationMatrixClauseColumnDescription clauseColumn, bool isSaveAsNew)
        {
            if (clauseColumn.Id <= 0 || clauseColumn.IsChanged || isSaveAsNew ||
                (clauseColumn.NegativeThreasholdValue != null && (clauseColumn.NegativeThreasholdValue.Id <= 0 || clauseColumn.NegativeThreasholdValue.IsChanged)) ||
                (clauseColumn.PositiveThreasholdValue != null && (clauseColumn.PositiveThreasholdValue.Id <= 0 || clauseColumn.PositiveThreasholdValue.IsChanged)))
            {
                MatrixClauseColumn mcc = isSaveAsNew
                                             ? new MatrixClauseColumn()
                                             : MatrixClauseColumn.SingleOrDefault(o => o.Id == clauseColumn.Id) ??
                                               new MatrixClauseColumn();

                // MatrixSource must be set; its Id is written as a foreign key, so the source must
                // be saved first.
                mcc.IdChannel = clauseColumn.Channel != null ? clauseColumn.Channel.Id : (long?)null;
                mcc.IdMatrixSource = clauseColumn.MatrixSource.Id;
                // The old threshold ids are captured before the column is overwritten. A threshold
                // that is replaced or cleared would otherwise stay as an orphan row.
                long? idOldNegativeThreasholdValue = null, idOldPositiveThreasholdValue = null;
                if (clauseColumn.NegativeThreasholdValue != null)
                {
                    // If the stored column points at threshold 40 while the description's
                    // threshold has Id 0, 40 is remembered. The new threshold is saved and
                    // receives, for example, 57, and the column is stored with 57.
                    if (mcc.IdNegativeThreasholdValue != null && mcc.IdNegativeThreasholdValue.Value != clauseColumn.NegativeThreasholdValue.Id)
                    {
                        idOldNegativeThreasholdValue = mcc.IdNegativeThreasholdValue.Value;
                    }
                    mcc.IdNegativeThreasholdValue = SaveMatrixThreasholdValue(clauseColumn.NegativeThreasholdValue, isSaveAsNew);
                }
                else
                {
                    // Clearing a threshold nulls the column's id and remembers the old row for
                    // deletion.
                    if (mcc.IdNegativeThreasholdValue != null)
                    {
                        idOldNegativeThreasholdValue = mcc.IdNegativeThreasholdValue.Value;
                    }
                    mcc.IdNegativeThreasholdValue = null;
                }
                if (clauseColumn.PositiveThreasholdValue != null)
                {
                    if (mcc.IdPositiveThreasholdValue != null && mcc.IdPositiveThreasholdValue.Value != clauseColumn.PositiveThreasholdValue.Id)
                    {
                        idOldPositiveThreasholdValue = mcc.IdPositiveThreasholdValue.Value;
                    }
                    mcc.IdPositiveThreasholdValue = SaveMatrixThreasholdValue(clauseColumn.PositiveThreasholdValue, isSaveAsNew);
                }
                else
                {
                    if (mcc.IdPositiveThreasholdValue != null)
                    {
                        idOldPositiveThreasholdValue = mcc.IdPositiveThreasholdValue.Value;
                    }
                    mcc.IdPositiveThreasholdValue = null;
                }
                // A null ReactionMix leaves whatever IdReactionMix the loaded row already held.
                if (clauseColumn.ReactionMix != null)
                    mcc.IdReactionMix = clauseColumn.ReactionMix.Id;
                mcc.ChannelName = clauseColumn.ChannelName;
                mcc.Index = clauseColumn.Index;

                mcc.Save();
                clauseColumn.Id = mcc.Id;

                // Old thresholds are deleted only after the column has been saved with its new
                // references. In copy mode the column entity is new, its stored ids are null, and
                // nothing is deleted.
                if (idOldPositiveThreasholdValue.HasValue) MatrixClauseColumnThreasholdValue.Delete(o => o.Id == idOldPositiveThreasholdValue.Value);
                if (idOldNegativeThreasholdValue.HasValue) MatrixClauseColumnThreasholdValue.Delete(o => o.Id == idOldNegativeThreasholdValue.Value);
                
                clauseColumn.ResetToNonChanged();
            }
            return clauseColumn.Id;
        }

        /// <summary>
        /// Writes one threshold row and returns its Id. The caller stores the returned Id on the
        /// clause column. Referenced configurable and function parameters must be saved already,
        /// since their Ids are written.
        /// </summary>
        public static long SaveMatrixThreasholdValue(ThreasholdValueDescription threasholdValue, bool isSaveAsNew)
        {
            if (threasholdValue.Id <= 0 || threasholdValue.IsChanged || isSaveAsNew)
            {
                MatrixClauseColumnThreasholdValue mctv = isSaveAsNew
                                                             ? new MatrixClauseColumnThreasholdValue()
                                                             : MatrixClauseColumnThreasholdValue.SingleOrDefault(
                                                                 o => o.Id == threasholdValue.Id) ??
                                                               new MatrixClauseColumnThreasholdValue();

                mctv.IdConfigurableParameter = threasholdValue.ConfigurableParameter != null ? threasholdValue.ConfigurableParameter.Id : (long?)null;
                mctv.IdResultFunctionParameter = threasholdValue.ResultFunctionParameter != null ? threasholdValue.ResultFunctionParameter.Id : (long?)null;
                mctv.ThreasholdValue = threasholdValue.ThreasholdValue;

                mctv.Save();
                threasholdValue.Id = mctv.Id;
                threasholdValue.ResetToNonChanged();
            }
            return threasholdValue.Id;
        }

        /// <summary>
        /// Writes one matrix source. The device value is stored only as the DeviceResultName
        /// string, matching how LoadMatrixSource finds it by name. Unset test and function
        /// parameter references store null ids.
        /// </summary>
        public static long SaveMatrixSource(long matrixId, ResultIntepretationMatrixSourceDescription sourceData, bool isSaveAsNew)
        {
            if (sourceData.Id <= 0 || sourceData.IsChanged || isSaveAsNew)
            {
                MatrixSource ms = isSaveAsNew
                                      ? new MatrixSource()
                                      : MatrixSource.SingleOrDefault(o => o.Id == sourceData.Id) ?? new MatrixSource();

                ms.IdMatrix = matrixId;
                ms.DeviceResultName = sourceData.DeviceResultName;
                ms.IdResultFunctionParameter = sourceData.ResultFunctionParameter != null ? sourceData.ResultFunctionParameter.Id : (long?)null;
                ms.IdTest = sourceData.Test != null ? sourceData.Test.Id : (long?)null;

                ms.Save();

                sourceData.Id = ms.Id;
                sourceData.ResetToNonChanged();
            }
            return sourceData.Id;
        }

        /// <summary>
        /// Writes the methodic's result calculation function, then relinks tests and saves its
        /// result parameters. The row write is skipped only when the function exists, is unchanged,
        /// is not copied, and its resource id matches idResultCalculationFunctionRes.
        /// </summary>
        public static long SaveResultCalculationFunction(ResultCalculationFunctionDescription rcfd, long idMethodic, long? idResultCalculationFunctionRes, bool isSaveAsNew)
        {
            ResultCalculationFunction rcf = isSaveAsNew
                                                ? new ResultCalculationFunction()
                                                : ResultCalculationFunction.SingleOrDefault(o => o.Id == rcfd.Id) ?? new ResultCalculationFunction();

            bool isUnchanged = rcfd.Id > 0 && !rcfd.IsChanged && !isSaveAsNew && rcf.IdResource == idResultCalculationFunctionRes;

            if (!isUnchanged)
            {
                rcf.IdResource = idResultCalculationFunctionRes;
                rcf.IdMethodic = idMethodic;
                rcf.Save();

                rcfd.Id = rcf.Id;
            }

            // Runs even when the function row is unchanged. Each calculated test is reloaded by Id
            // and stamped with this function's Id; tests that no longer exist are skipped.
            foreach (TestDescription td in rcfd.CalculatedTests)
            {
                Test test = Test.SingleOrDefault(o => o.Id == td.Id);
                if (test != null)
                {
                    test.IdResultCalculationFunction = rcfd.Id;
                    test.Save();
                }
            }

            // Outside copy mode, removed parameters are deleted and only changed ones are written;
            // in copy mode all are inserted anew.
            IEnumerable<ResultCalculationFunctionResultDescription> rcfrds = isSaveAsNew ? (IEnumerable<ResultCalculationFunctionResultDescription>)rcfd.CalculatedResults : rcfd.CalculatedResults.ChangedItems;
            if (!isSaveAsNew)
            {
                foreach (ResultCalculationFunctionResultDescription rcfrd in rcfd.CalculatedResults.RemovedItems)
                {
                    if (rcfrd.Id > 0)
                    {
                        ResultFunctionParameter.Delete(o => o.Id == rcfrd.Id);
                    }
                }
            }

            foreach (ResultCalculationFunctionResultDescription rcfrd in rcfrds)
            {
                SaveResultCalculationFunctionResult(rcfrd, rcfd.Id, isSaveAsNew);
            }

            rcfd.ResetToNonChanged();
            return rcfd.Id;
        }

        /// <summary>
        /// Writes one result parameter under its function. Copy mode gives it a fresh Guid, and the
        /// description's Guid is stored as a string and read back after the save.
        /// </summary>
        public static long SaveResultCalculationFunctionResult(ResultCalculationFunctionResultDescription rcfrd, long idFunction, bool isSaveAsNew)
        {
            if (rcfrd.Id <= 0 || rcfrd.IsChanged || isSaveAsNew)
            {
                ResultFunctionParameter rfp = isSaveAsNew
                                                  ? new ResultFunctionParameter()
                                                  : ResultFunctionParameter.SingleOrDefault(o => o.Id == rcfrd.Id);

                if (rfp == null)
                {
                    rfp = new ResultFunctionParameter();
                }

                if (isSaveAsNew) rcfrd.Guid = Guid.NewGuid();

                rfp.Designation = rcfrd.Designation;
                rfp.IdResultCalculationFunction = idFunction;
                rfp.Type = (int)rcfrd.ParameterType;
                rfp.IsForEachPoint = rcfrd.IsForEachPoint ? 1 : 0;
                rfp.IsForEachChannel = rcfrd.IsForEachChannel ? 1 : 0;
                rfp.IsForEachSample = rcfrd.IsForEachSample ? 1 : 0;
                rfp.IsShowWithResults = rcfrd.IsShowWithResults ? 1 : 0;
                rfp.Name1 = rcfrd.Name1;
                rfp.Name2 = rcfrd.Name2;
                rfp.Guid = rcfrd.Guid.ToString();

                rfp.Save();

                rcfrd.Id = rfp.Id;
                if (!String.IsNullOrEmpty(rfp.Guid)) rcfrd.Guid = new Guid(rfp.Guid);
                rcfrd.ResetToNonChanged();
            }
            return rcfrd.Id;
        }

        /// <summary>
        /// Unlike the Body variants, this saves the row and copies its new Id and stored Guid back.
        /// The Guid column is not assigned here, so the read-back takes whatever the row already
        /// held.
        /// </summary>
        public static void MergeFilterFunctionParameterValue(FilterFunctionParameterValueDescription ffpvd, FilterFunctionParameterValue ffpv, long idMethodic)
        {
            ffpv.IdFilterFunctionParameter = ffpvd.IdParameter;
            ffpv.IdMethodic = idMethodic;
            ffpv.Value = ffpvd.ParameterValue;

            ffpv.Save();

            ffpvd.Id = ffpv.Id;
            if (!String.IsNullOrEmpty(ffpv.Guid)) ffpvd.Guid = new Guid(ffpv.Guid);
            ffpvd.ResetToNonChanged();
        }

        /// <summary>
        /// Saves a filter parameter value when new, changed or copied, falling back to a new entity
        /// when the stored row is gone.
        /// </summary>
        public static long SaveFilterFunctionParameterValue(FilterFunctionParameterValueDescription ffpvd, long idMethodic, bool isSaveAsNew)
        {
            if (ffpvd.Id <= 0 || ffpvd.IsChanged || isSaveAsNew)
            {
                FilterFunctionParameterValue ffpv = isSaveAsNew
                                ? new FilterFunctionParameterValue()
                                : FilterFunctionParameterValue.SingleOrDefault(o => o.Id == ffpvd.Id);

                if (ffpv == null)
                {
                    ffpv = new FilterFunctionParameterValue();
                }

                if (isSaveAsNew) ffpvd.Guid = Guid.NewGuid();

                MergeFilterFunctionParameterValue(ffpvd, ffpv, idMethodic);
            }
            return ffpvd.Id;
        }

        /// <summary>
        /// Copies every field including the Guid, saves, and copies the resulting Id and Guid back
        /// onto the description.
        /// </summary>
        public static void MergeConfigurableParameter(ConfigurableParameterDescription cpd, ConfigurableParameter configurableParameter, long idMethodic)
        {
            configurableParameter.Name1 = cpd.Name1;
            configurableParameter.Name2 = cpd.Name2;
                            configurableParameter.Type = (int)cpd.ParameterType;
                            configurableParameter.Designation = cpd.Designation;
                            configurableParameter.IdMethodic = idMethodic;
                            configurableParameter.IsSerieValue = cpd.IsSerieValue ? 1 : 0;
            configurableParameter.Value = cpd.Value;
            configurableParameter.Guid = cpd.Guid.ToString();
                            configurableParameter.Save();

            cpd.Id = configurableParameter.Id;
            if (!String.IsNullOrEmpty(configurableParameter.Guid)) cpd.Guid = new Guid(configurableParameter.Guid);
            cpd.ResetToNonChanged();
            
                        }

        /// <summary>
        /// Saves a configurable parameter when new, changed or copied. A copy gets a fresh Guid
        /// before the merge writes it.
        /// </summary>
        public static long SaveConfigurableParameter(ConfigurableParameterDescription cpd, long idMethodic, bool isSaveAsNew)
        {
            if (cpd.Id <= 0 || cpd.IsChanged || isSaveAsNew)
            {
                ConfigurableParameter configurableParameter = isSaveAsNew
                                                                  ? new ConfigurableParameter()
                                                                  : ConfigurableParameter.SingleOrDefault(
                                                                      o => o.Id == cpd.Id);

                if (configurableParameter == null)
                {
                    configurableParameter = new ConfigurableParameter();
                }

                if (isSaveAsNew) cpd.Guid = Guid.NewGuid();

                MergeConfigurableParameter(cpd, configurableParameter, idMethodic);
            }
            return cpd.Id;
        }

        /// <summary>
        /// Copies reagent fields, casting Type and Constraint back to integers, saves, and writes
        /// the Id and stored Guid back.
        /// </summary>
        public static void MergeReagent(ReagentDescription rd, Reagent reagent, long idMethodic)
        {
            reagent.Name1 = rd.Name1;
            reagent.Name2 = rd.Name2;
            reagent.IdMethodic = idMethodic;
            reagent.Type = (int)rd.Type;
            reagent.Designation = rd.Designation;
            reagent.RequireConstraint = (int)rd.Constraint;
            reagent.ReagentOrder = rd.Order;

            reagent.Guid = rd.Guid.ToString();
            reagent.Save();

            rd.Id = reagent.Id;
            if (!String.IsNullOrEmpty(reagent.Guid))
                rd.Guid = new Guid(reagent.Guid);
            rd.ResetToNonChanged();
        }

        /// <summary>
        /// Saves a reagent when new, changed or copied. A missing stored row falls back to
        /// inserting a new one.
        /// </summary>
        public static long SaveReagent(long idMethodic, ReagentDescription rd, bool isSaveAsNew)
        {
            if (rd.Id <= 0 || rd.IsChanged || isSaveAsNew)
            {
                Reagent reagent = (isSaveAsNew
                                      ? new Reagent()
                                       : Reagent.SingleOrDefault(o => o.Id == rd.Id));
                
                if (reagent == null)
                {
                    reagent = new Reagent();
                }

                if (isSaveAsNew) rd.Guid = Guid.NewGuid();

                MergeReagent(rd, reagent, idMethodic);
            }
            return rd.Id;
        }

        /// <summary>
        /// Writes a channel under its reaction mix and saves it; the Id and Guid are copied back
        /// onto the description.
        /// </summary>
        public static void MergeChannel(ChannelDescription cd, Channel c, long idReactionMix)
        {
            c.Guid = cd.Guid.ToString();
            c.Name = cd.Name;
            c.IdReactionMix = idReactionMix;
            c.CalibrationPriority = cd.CalibrationPriority;
            c.ChannelBinding1 = cd.ChannelBinding1;
            c.ChannelBinding2 = cd.ChannelBinding2;
            c.IsVKO = cd.IsVKO ? 1 : 0;

            // The detecting test id comes from the description's IdTest. Tests are saved before
            // reaction mixes in SaveMethodic.
            c.IdTestDetecting = cd.IdTest;
                            
            c.Save();

            cd.Id = c.Id;
            if (!String.IsNullOrEmpty(c.Guid))
                cd.Guid = new Guid(c.Guid);

            cd.ResetToNonChanged();
                        }

        /// <summary>
        /// Saves a channel when new, changed or copied, stamping idReactionMix, which
        /// SaveReactionMix passes in after its own row is saved.
        /// </summary>
        public static long SaveChannel(long idReactionMix, ChannelDescription cd, bool isSaveAsNew)
        {
            if (cd.Id <= 0 || cd.IsChanged || isSaveAsNew)
            {
                Channel channel = isSaveAsNew
                                  ? new Channel()
                                       : Channel.SingleOrDefault(o => o.Id == cd.Id);
                
                if (channel == null)
                {
                    channel = new Channel();
                }

                if (isSaveAsNew) cd.Guid = Guid.NewGuid();

                MergeChannel(cd, channel, idReactionMix);
            }
            return cd.Id;
        }

        /// <summary>
        /// Writes a channel setting under its methodic, saves it, and copies the Id and Guid back.
        /// </summary>
        public static void MergeChannelSettings(ChannelSettingsDescription csd, ChannelSetting cs, long idMethodic)
        {
            cs.Guid = csd.Guid.ToString();
            cs.ChannelName = csd.ChannelName;
            cs.CalculationSettings = csd.CalculationSettings;
            cs.IdMethodic = idMethodic;

            cs.Save();

            csd.Id = cs.Id;
            if (!String.IsNullOrEmpty(cs.Guid)) csd.Guid = new Guid(cs.Guid);
            csd.ResetToNonChanged();

        }

        /// <summary>
        /// Saves a channel setting when new, changed or copied; a copy gets a fresh Guid first.
        /// </summary>
        public static long SaveChannelSettings(ChannelSettingsDescription csd, long methodicId, bool isSaveAsNew)
        {
            if (csd.Id <= 0 || csd.IsChanged || isSaveAsNew)
            {
                ChannelSetting channelSetting = isSaveAsNew
                                                    ? new ChannelSetting()
                                                    : ChannelSetting.SingleOrDefault(o => o.Id == csd.Id);

                if (channelSetting == null)
                {
                    channelSetting = new ChannelSetting();
                }

                if (isSaveAsNew) csd.Guid = Guid.NewGuid();

                MergeChannelSettings(csd, channelSetting, methodicId);
            }
            return csd.Id;
        }

        

        /// <summary>
        /// Saves an analysis template when new, changed or copied. This is not called by
        /// SaveMethodic, so templates are saved separately from methodics.
        /// </summary>
        public static long SaveAnalisysTemplate(AnalisysTemplateDescription atd, bool isSaveAsNew)
        {
            if (atd.Id <= 0 || atd.IsChanged || isSaveAsNew)
            {
                AnalisysTemplate analisysTemplate = isSaveAsNew
                                                        ? new AnalisysTemplate()
                                                        : AnalisysTemplate.SingleOrDefault(o => o.Id == atd.Id);

                if (analisysTemplate == null)
                {
                    analisysTemplate = new AnalisysTemplate();
                }

                if (isSaveAsNew) atd.Guid = Guid.NewGuid();

                MergeAnalisysTemplate(atd, analisysTemplate);
            }
            return atd.Id;
        }

        /// <summary>
        /// Copies the Guid, Name and DeviceModelName, saves, and copies back the Id and stored
        /// Guid. No resource id is written here.
        /// </summary>
        public static void MergeAnalisysTemplate(AnalisysTemplateDescription atd, AnalisysTemplate tp)
        {
            tp.Guid = atd.Guid.ToString();
            tp.Name = atd.Name;
            tp.DeviceModelName = atd.DeviceModelName;

            tp.Save();
            atd.Id = tp.Id;
            atd.ResetToNonChanged();
            if (!String.IsNullOrEmpty(tp.Guid)) atd.Guid = new Guid(tp.Guid);
        }

        /// <summary>
        /// Copies the auto-fill function fields without saving and stores IsForEnumTest as 1 or 0;
        /// its enumerable value mappings are not written here.
        /// </summary>
        public static void MergeMatrixAutoFillFunctionBody(MatrixAutoFillFunctionDescription maffd, MatrixAutoFillFunction maff)
        {
            maff.Guid = maffd.Guid.ToString();
            maff.Name = maffd.Name;
            maff.Description = maffd.Description;
            maff.IsForEnumTest = maffd.IsForEnumTest ? 1 : 0;
            maff.ClassPath = maffd.ClassPath;
            maff.ExePath = maffd.ExePath;
        }

        /// <summary>
        /// Saves a biomaterial when new, changed or copied. It is not called by SaveMethodic, which
        /// only writes link rows by biomaterial id.
        /// </summary>
        public static long SaveBiomaterial(BiomaterialDescription bd, bool isSaveAsNew)
        {
            if (bd.Id <= 0 || bd.IsChanged || isSaveAsNew)
            {
                Biomaterial biomaterial = isSaveAsNew
                                              ? new Biomaterial()
                                              : Biomaterial.SingleOrDefault(o => o.Id == bd.Id);

                if (biomaterial == null)
                {
                    biomaterial = new Biomaterial();
                }

                if (isSaveAsNew) bd.Guid = Guid.NewGuid();

                MergeBiomaterial(bd, biomaterial);
            }
            return bd.Id;
        }

        public static void MergeBiomaterial(BiomaterialDescription bd, Biomaterial b)
        {
            b.Guid = bd.Guid.ToString();
            b.Name1 = bd.Name1;
            b.Name2 = bd.Name2;
            b.Code = bd.Code;
            b.Designation = bd.Designation;
            b.SystemType = (int)bd.SystemType;
            b.Save();

            bd.Id = b.Id;
            bd.ResetToNonChanged();
            if (!String.IsNullOrEmpty(b.Guid)) bd.Guid = new Guid(b.Guid);
        }

        /// <summary>
        /// Copies reaction mix fields and the owning methodic id without saving; SaveReactionMix
        /// saves.
        /// </summary>
        public static void MergeReactionMixBody(ReactionMixDescription rmd, ReactionMix rm, long idMethodic)
        {
            rm.Guid = rmd.Guid.ToString();
            rm.Name1 = rmd.Name1;
            rm.Name2 = rmd.Name2;
            rm.Designation = rmd.Designation;

            rm.IdMethodic = idMethodic;
        }

        /// <summary>
        /// Writes the reaction mix row when needed, then its channels under rmd.Id. Channels are
        /// saved after the mix row so that they receive its new Id.
        /// </summary>
        public static long SaveReactionMix(ReactionMixDescription rmd, long idMethodic, bool isSaveAsNew)
        {
            if (rmd.Id <= 0 || rmd.IsChanged || isSaveAsNew)
            {
                ReactionMix rm = isSaveAsNew
                                     ? new ReactionMix()
                                          : ReactionMix.SingleOrDefault(o => o.Id == rmd.Id) ?? new ReactionMix();

                if (isSaveAsNew) rmd.Guid = Guid.NewGuid();

                MergeReactionMixBody(rmd, rm, idMethodic);
                rm.Save();

                rmd.Id = rm.Id;
                if (!String.IsNullOrEmpty(rm.Guid))
                    rmd.Guid = new Guid(rm.Guid);
            }

            var channels = isSaveAsNew ? (IEnumerable<ChannelDescription>)rmd.Channels : rmd.Channels.ChangedItems;

            if (!isSaveAsNew)
            {
                // Every removed channel is deleted by its Id. The Id is copied to a local before
                // being used in the delete expression.
                foreach (ChannelDescription cd in rmd.Channels.RemovedItems)
                {
                    long id = cd.Id;
                    Channel.Delete(o => o.Id == id);
                }
            }

            foreach (ChannelDescription cd in channels)
            {
                SaveChannel(rmd.Id, cd, isSaveAsNew);
            }

            rmd.ResetToNonChanged();
            return rmd.Id;
        }

        

        /// <summary>
        /// Saves an enumerable value when new, changed or copied. SaveTest does not call this, so
        /// available values must already have Ids before a test's links are written.
        /// </summary>
        public static long SaveEnumerableValue(EnumerableValueDescription evd, bool isSaveAsNew)
        {
            if (evd.Id <= 0 || evd.IsChanged || isSaveAsNew)
            {
                EnumerableValue ev = isSaveAsNew
                                         ? new EnumerableValue()
                                              : EnumerableValue.SingleOrDefault(o => o.Id == evd.Id);

                if (ev == null)
                {
                    ev = new EnumerableValue();
                }

                if (isSaveAsNew) evd.Guid = Guid.NewGuid();

                MergeEnumerableValue(evd, ev);
            }
            return evd.Id;
        }

        /// <summary>
        /// Copies value fields and the Guid, saves, and copies back the Id and stored Guid.
        /// </summary>
        public static void MergeEnumerableValue(EnumerableValueDescription evd, EnumerableValue ev)
        {
            ev.Value1 = evd.Value1;
            ev.Value2 = evd.Value2;
            ev.Designation = evd.Designation;
            ev.Code = evd.Code;
            ev.Guid = evd.Guid.ToString();
            ev.Save();

            evd.Id = ev.Id;
            if (!String.IsNullOrEmpty(ev.Guid)) evd.Guid = new Guid(ev.Guid);
            evd.ResetToNonChanged();
        }

        /// <summary>
        /// Copies test fields, including the Guid string and the TestType cast to an integer,
        /// without saving; SaveTest saves.
        /// </summary>
        public static void MergeTestBody(TestDescription td, Test t, long idMethodic)
        {
            t.Name1 = td.Name1;
            t.Name2 = td.Name2;
            t.Designation = td.Designation;
            t.Unit1 = td.Unit1;
            t.Unit2 = td.Unit2;
            t.Code = td.Code;
            t.Type = (int)td.TestType;
            t.IdMethodic = idMethodic;
            t.Guid = td.Guid.ToString();
            
        }

        /// <summary>
        /// Writes a test row when needed, then rewrites its available value links. Copy mode gives
        /// the test a fresh Guid before the merge writes it.
        /// </summary>
        public static long SaveTest(long idMethodic, TestDescription td, bool isSaveAsNew)
        {
            if (td.Id <= 0 || td.IsChanged || isSaveAsNew)
            {
                Test t = isSaveAsNew
                                     ? new Test()
                             : Test.SingleOrDefault(o => o.Id == td.Id);

                if (t == null)
                {
                    t = new Test();
                }

                if (isSaveAsNew) td.Guid = Guid.NewGuid();

                MergeTestBody(td, t, idMethodic);
                t.Save();

                td.Id = t.Id;
                if (!String.IsNullOrEmpty(t.Guid)) td.Guid = new Guid(t.Guid);

            }

            // The links are rewritten wholesale whenever any available value was changed or
            // removed, or in copy mode. A single edit therefore replaces every link row of the
            // test.
            if (td.AvailableValues.ChangedItems.Count > 0 ||
                td.AvailableValues.RemovedItems.Count > 0 ||
                isSaveAsNew)
            {
                if (!isSaveAsNew)
                {
                    // Outside copy mode, all existing links for the test are deleted first.
                    // Inserting one row per current value then leaves exactly the current set,
                    // with no duplicates.
                    TestAvailableValue.Delete(o => o.IdTest == td.Id);
                }
                
                foreach (var ev in td.AvailableValues)
                {
                    // Each link stores the enumerable value's Id as it stands, so a value that has
                    // never been saved would be linked under its unsaved Id.
                    TestAvailableValue tav = new TestAvailableValue
                                             {
                                                 Designation = ev.Designation,
                                                 IdEnumerableValue = ev.Id,
                                                 IdTest = td.Id
                                             };
                    tav.Save();
                }
            }

            td.ResetToNonChanged();
            return td.Id;
        }

        #endregion
    }
}
