-- Schema of database ROTOR_DB_dbo (MySQL / MariaDB).
-- One table per table class registered by ROTOR_DB_dboDB.Init, columns as the class lists them;
-- then the views that the view classes describe.
-- Load into an existing, empty database: mysql ROTOR_DB_dbo < db/schema.sql

SET NAMES utf8mb4;

CREATE TABLE `AnalisysTemplates` (
	`Id` BIGINT NOT NULL,
	`Name` VARCHAR(255) NOT NULL,
	`DeviceModelName` VARCHAR(50) NOT NULL,
	`FileName` VARCHAR(256) NOT NULL,
	`CreatedOn` DATETIME NOT NULL,
	`ModifiedOn` DATETIME NOT NULL,
	`CreatedBy` VARCHAR(255) NOT NULL,
	`ModifiedBy` VARCHAR(255) NOT NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `ArchivedDeviceTaskMethodicPositions` (
	`Id` BIGINT NOT NULL AUTO_INCREMENT,
	`IdTaskMethodic` BIGINT NOT NULL,
	`PositionNum` INT NOT NULL,
	`IdSample` BIGINT NULL,
	`Color` VARCHAR(9) NOT NULL,
	`RowIndex` INT NOT NULL,
	`ColumnIndex` INT NOT NULL,
	`IdReagentRepeat` BIGINT NULL,
	`IdReactionMix` BIGINT NOT NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `ArchivedDeviceTaskMethodics` (
	`Id` BIGINT NOT NULL,
	`IdTask` BIGINT NOT NULL,
	`IdMethodic` BIGINT NOT NULL,
	`IdSerie` BIGINT NULL,
	`ReagentsState` INT NOT NULL,
	`Color` VARCHAR(9) NOT NULL,
	`Status` INT NOT NULL,
	`ErrorMessage` LONGTEXT NULL,
	`ACreatedOn` DATETIME NOT NULL,
	`AModifiedOn` DATETIME NOT NULL,
	`ACreatedBy` VARCHAR(255) NOT NULL,
	`AModifiedBy` VARCHAR(255) NOT NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `ArchivedDeviceTasks` (
	`Id` BIGINT NOT NULL,
	`IdDevice` BIGINT NULL,
	`Comment` LONGTEXT NULL,
	`RotorIndex` INT NOT NULL,
	`Status` INT NOT NULL,
	`IdCompatibility` BIGINT NOT NULL,
	`LaunchDate` DATETIME NULL,
	`IsArchived` SMALLINT NOT NULL,
	`IdDeviceModel` BIGINT NOT NULL,
	`Orientation` INT NOT NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `ArchivedGraphComponentValues` (
	`Id` BIGINT NOT NULL,
	`IdDeviceTaskMethodic` BIGINT NOT NULL,
	`IdGraphComponent` BIGINT NOT NULL,
	`X` DOUBLE NOT NULL,
	`Y` DOUBLE NOT NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `ArchivedReagentRepeats` (
	`Id` BIGINT NOT NULL,
	`IdReagent` BIGINT NOT NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `ArchivedResultFunctionParameterValues` (
	`Id` BIGINT NOT NULL,
	`IdDeviceTaskMethodic` BIGINT NOT NULL,
	`ResultFunctionParameterName` VARCHAR(255) NOT NULL,
	`ChannelName` VARCHAR(255) NULL,
	`IdReactionMix` BIGINT NULL,
	`IdSample` BIGINT NULL,
	`Value` LONGTEXT NOT NULL,
	`IdReagentRepeat` BIGINT NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `ArchivedRunResultSets` (
	`Id` BIGINT NOT NULL,
	`IdResult` BIGINT NOT NULL,
	`ResultValue` LONGTEXT NOT NULL,
	`IsError` INT NOT NULL,
	`ErrorMessage` LONGTEXT NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `ArchivedRunResults` (
	`Id` BIGINT NOT NULL,
	`IdTaskMethodic` BIGINT NOT NULL,
	`IdTask` BIGINT NOT NULL,
	`IdReagentRepeat` BIGINT NOT NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `ArchivedSampleOrders` (
	`Id` BIGINT NOT NULL,
	`IdSample` BIGINT NOT NULL,
	`IdMethodic` BIGINT NOT NULL,
	`IdTaskMethodic` BIGINT NULL,
	`Status` INT NOT NULL,
	`Reason` INT NULL,
	`Comments` VARCHAR(1000) NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `ArchivedSampleResultSets` (
	`Id` BIGINT NOT NULL,
	`IdResult` BIGINT NOT NULL,
	`ResultValue` LONGTEXT NOT NULL,
	`IsError` INT NOT NULL,
	`ErrorMessage` LONGTEXT NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `ArchivedSampleResults` (
	`Id` BIGINT NOT NULL,
	`IdOrder` BIGINT NOT NULL,
	`IdTaskMethodic` BIGINT NOT NULL,
	`IdTask` BIGINT NOT NULL,
	`ResultStatus` INT NOT NULL,
	`ACreatedOn` DATETIME NOT NULL,
	`AModifiedOn` DATETIME NOT NULL,
	`ACreatedBy` VARCHAR(255) NOT NULL,
	`AModifiedBy` VARCHAR(255) NOT NULL,
	`PrintsCount` INT NOT NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `ArchivedSamples` (
	`Id` BIGINT NOT NULL,
	`Prefix` VARCHAR(1024) NULL,
	`Number` VARCHAR(1024) NOT NULL,
	`Suffix` VARCHAR(1025) NULL,
	`IdBiomaterial` BIGINT NOT NULL,
	`IdPatient` BIGINT NULL,
	`SenderInfo` VARCHAR(1024) NOT NULL,
	`SenderOrganization` VARCHAR(1025) NOT NULL,
	`SamplingDate` DATETIME NOT NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `Biomaterials` (
	`Id` BIGINT NOT NULL,
	`Name` VARCHAR(1024) NOT NULL,
	`Designation` VARCHAR(50) NOT NULL,
	`SystemType` INT NOT NULL,
	`CreatedOn` DATETIME NOT NULL,
	`ModifiedOn` DATETIME NOT NULL,
	`CreatedBy` VARCHAR(255) NOT NULL,
	`ModifiedBy` VARCHAR(255) NOT NULL,
	`Code` VARCHAR(255) NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `CalibrationTaskMethodics` (
	`Id` BIGINT NOT NULL AUTO_INCREMENT,
	`IdDevice` BIGINT NOT NULL,
	`IdSerie` BIGINT NOT NULL,
	`IdTaskMethodic` BIGINT NOT NULL,
	`IsForced` INT NOT NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `ChannelSettings` (
	`Id` BIGINT NOT NULL,
	`ChannelName` VARCHAR(50) NOT NULL,
	`CalculationSettings` LONGTEXT NULL,
	`IdMethodic` BIGINT NOT NULL,
	`CreatedOn` DATETIME NOT NULL,
	`ModifiedOn` DATETIME NOT NULL,
	`CreatedBy` VARCHAR(255) NOT NULL,
	`ModifiedBy` VARCHAR(255) NOT NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `Channels` (
	`Id` BIGINT NOT NULL,
	`Name` VARCHAR(50) NOT NULL,
	`IdReactionMix` BIGINT NOT NULL,
	`CalibrationPriority` INT NOT NULL,
	`IsVKO` INT NOT NULL,
	`CreatedOn` DATETIME NOT NULL,
	`ModifiedOn` DATETIME NOT NULL,
	`CreatedBy` VARCHAR(255) NOT NULL,
	`ModifiedBy` VARCHAR(255) NOT NULL,
	`ChannelBinding1` VARCHAR(255) NULL,
	`ChannelBinding2` VARCHAR(255) NULL,
	`IdTestDetecting` BIGINT NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `ConfigurableParameters` (
	`Id` BIGINT NOT NULL,
	`Name` VARCHAR(50) NOT NULL,
	`Designation` VARCHAR(50) NOT NULL,
	`Type` INT NOT NULL,
	`IdMethodic` BIGINT NOT NULL,
	`IsSerieValue` INT NOT NULL,
	`Value` VARCHAR(255) NULL,
	`CreatedOn` DATETIME NOT NULL,
	`ModifiedOn` DATETIME NOT NULL,
	`CreatedBy` VARCHAR(255) NOT NULL,
	`ModifiedBy` VARCHAR(255) NOT NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `DBVersions` (
	`Version` VARCHAR(20) NOT NULL,
	`Comments` LONGTEXT NOT NULL,
	`Id` BIGINT NOT NULL AUTO_INCREMENT,
	`UpdateType` INT NOT NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `DeviceModels` (
	`Id` BIGINT NOT NULL AUTO_INCREMENT,
	`DLLPath` LONGTEXT NOT NULL,
	`CreatedOn` DATETIME NOT NULL,
	`ModifiedOn` DATETIME NOT NULL,
	`CreatedBy` VARCHAR(255) NOT NULL,
	`ModifiedBy` VARCHAR(255) NOT NULL,
	`Name` VARCHAR(255) NOT NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `DeviceTaskMethodicPositions` (
	`Id` BIGINT NOT NULL AUTO_INCREMENT,
	`IdTaskMethodic` BIGINT NOT NULL,
	`PositionNum` INT NOT NULL,
	`IdSample` BIGINT NULL,
	`Color` VARCHAR(9) NOT NULL,
	`CreatedOn` DATETIME NOT NULL,
	`ModifiedOn` DATETIME NOT NULL,
	`CreatedBy` VARCHAR(255) NOT NULL,
	`ModifiedBy` VARCHAR(255) NOT NULL,
	`RowIndex` INT NOT NULL,
	`ColumnIndex` INT NOT NULL,
	`IdReagentRepeat` BIGINT NULL,
	`IdReactionMix` BIGINT NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `DeviceTaskMethodics` (
	`Id` BIGINT NOT NULL AUTO_INCREMENT,
	`IdTask` BIGINT NOT NULL,
	`IdMethodic` BIGINT NOT NULL,
	`IdSerie` BIGINT NULL,
	`ReagentsState` INT NOT NULL,
	`Color` VARCHAR(9) NOT NULL,
	`Status` INT NOT NULL,
	`ErrorMessage` LONGTEXT NULL,
	`CreatedOn` DATETIME NOT NULL,
	`ModifiedOn` DATETIME NOT NULL,
	`CreatedBy` VARCHAR(255) NOT NULL,
	`ModifiedBy` VARCHAR(255) NOT NULL,
	`IsUseUserProcSettings` SMALLINT NOT NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `DeviceTasks` (
	`Id` BIGINT NOT NULL AUTO_INCREMENT,
	`IdDevice` BIGINT NULL,
	`Comment` LONGTEXT NULL,
	`RotorIndex` INT NOT NULL,
	`Status` INT NOT NULL,
	`IdCompatibility` BIGINT NOT NULL,
	`LaunchDate` DATETIME NULL,
	`CreatedOn` DATETIME NOT NULL,
	`ModifiedOn` DATETIME NOT NULL,
	`CreatedBy` VARCHAR(255) NOT NULL,
	`ModifiedBy` VARCHAR(255) NOT NULL,
	`IsArchived` SMALLINT NOT NULL,
	`Name` VARCHAR(255) NULL,
	`AdditionalInfo` LONGTEXT NULL,
	`IdDeviceModel` BIGINT NOT NULL,
	`Orientation` INT NOT NULL,
	`Email` VARCHAR(255) NULL,
	`ArchivePassword` VARCHAR(255) NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `Devices` (
	`Id` BIGINT NOT NULL AUTO_INCREMENT,
	`Name` VARCHAR(255) NOT NULL,
	`IdModel` BIGINT NOT NULL,
	`Status` INT NOT NULL,
	`CreatedOn` DATETIME NOT NULL,
	`ModifiedOn` DATETIME NOT NULL,
	`CreatedBy` VARCHAR(255) NOT NULL,
	`ModifiedBy` VARCHAR(255) NOT NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `EnumerableValues` (
	`Id` BIGINT NOT NULL,
	`Value` VARCHAR(255) NOT NULL,
	`Designation` VARCHAR(255) NOT NULL,
	`CreatedOn` DATETIME NOT NULL,
	`CreatedBy` VARCHAR(255) NOT NULL,
	`ModifiedOn` DATETIME NOT NULL,
	`ModifiedBy` VARCHAR(255) NOT NULL,
	`Code` VARCHAR(255) NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `FilterFunctionParameterValues` (
	`Id` BIGINT NOT NULL AUTO_INCREMENT,
	`IdFilterFunctionParameter` BIGINT NOT NULL,
	`IdMethodic` BIGINT NOT NULL,
	`Value` DOUBLE NOT NULL,
	`CreatedOn` DATETIME NOT NULL,
	`CreatedBy` VARCHAR(255) NOT NULL,
	`ModifiedOn` DATETIME NOT NULL,
	`ModifiedBy` VARCHAR(255) NOT NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `FilterFunctionParameters` (
	`Id` BIGINT NOT NULL,
	`Name` VARCHAR(255) NOT NULL,
	`Designation` VARCHAR(255) NOT NULL,
	`IdFilterFunction` BIGINT NOT NULL,
	`CreatedOn` DATETIME NOT NULL,
	`CreatedBy` VARCHAR(255) NOT NULL,
	`ModifiedOn` DATETIME NOT NULL,
	`ModifiedBy` VARCHAR(255) NOT NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `FilterFunctions` (
	`Id` BIGINT NOT NULL,
	`Name` VARCHAR(255) NOT NULL,
	`DeviceModelName` VARCHAR(255) NOT NULL,
	`Description` VARCHAR(1000) NULL,
	`ExePath` VARCHAR(1000) NULL,
	`ClassPath` VARCHAR(255) NULL,
	`CreatedOn` DATETIME NOT NULL,
	`CreatedBy` VARCHAR(255) NOT NULL,
	`ModifiedOn` DATETIME NOT NULL,
	`ModifiedBy` VARCHAR(255) NOT NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `GraphComponentValues` (
	`Id` BIGINT NOT NULL AUTO_INCREMENT,
	`IdDeviceTaskMethodic` BIGINT NOT NULL,
	`IdGraphComponent` BIGINT NOT NULL,
	`X` DOUBLE NOT NULL,
	`Y` DOUBLE NOT NULL,
	`CreatedOn` DATETIME NOT NULL,
	`CreatedBy` VARCHAR(255) NOT NULL,
	`ModifiedOn` DATETIME NOT NULL,
	`ModifiedBy` VARCHAR(255) NOT NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `GraphComponents` (
	`Id` BIGINT NOT NULL,
	`Name` VARCHAR(255) NOT NULL,
	`Designation` VARCHAR(255) NOT NULL,
	`Color` VARCHAR(255) NOT NULL,
	`Type` INT NOT NULL,
	`IdGraph` BIGINT NOT NULL,
	`DashType` INT NOT NULL,
	`Thickness` INT NOT NULL,
	`CreatedOn` DATETIME NOT NULL,
	`CreatedBy` VARCHAR(255) NOT NULL,
	`ModifiedOn` DATETIME NOT NULL,
	`ModifiedBy` VARCHAR(255) NOT NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `Graphs` (
	`Id` BIGINT NOT NULL,
	`Name` VARCHAR(255) NOT NULL,
	`IdMethodic` BIGINT NOT NULL,
	`Designation` VARCHAR(255) NOT NULL,
	`CreatedOn` DATETIME NOT NULL,
	`CreatedBy` VARCHAR(255) NOT NULL,
	`ModifiedOn` DATETIME NOT NULL,
	`ModifiedBy` VARCHAR(255) NOT NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `ImportPasswords` (
	`Id` BIGINT NOT NULL AUTO_INCREMENT,
	`DeployPassword` VARCHAR(255) NOT NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `MatrixAutoFillFunctions` (
	`Id` BIGINT NOT NULL AUTO_INCREMENT,
	`IsForEnumTest` INT NOT NULL,
	`ExePath` VARCHAR(1000) NULL,
	`ClassPath` VARCHAR(1000) NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `MatrixAutoFillValues` (
	`Id` BIGINT NOT NULL AUTO_INCREMENT,
	`IdEnumerableValue` BIGINT NOT NULL,
	`IdMatrixAutoFillFunction` BIGINT NOT NULL,
	`ValueCode` VARCHAR(255) NOT NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `MatrixBiomaterials` (
	`Id` BIGINT NOT NULL AUTO_INCREMENT,
	`IdMatrix` BIGINT NOT NULL,
	`IdTest` BIGINT NOT NULL,
	`IdBiomaterial` BIGINT NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `MatrixClauseColumnThreasholdValues` (
	`Id` BIGINT NOT NULL,
	`ThreasholdValue` DOUBLE NULL,
	`IdResultFunctionParameter` BIGINT NULL,
	`IdConfigurableParameter` BIGINT NULL,
	`CreatedOn` DATETIME NOT NULL,
	`CreatedBy` VARCHAR(255) NOT NULL,
	`ModifiedOn` DATETIME NOT NULL,
	`ModifiedBy` VARCHAR(255) NOT NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `MatrixClauseColumns` (
	`Id` BIGINT NOT NULL,
	`IdMatrixSource` BIGINT NOT NULL,
	`IdReactionMix` BIGINT NULL,
	`IdPositiveThreasholdValue` BIGINT NULL,
	`IdNegativeThreasholdValue` BIGINT NULL,
	`IdChannel` BIGINT NULL,
	`CreatedOn` DATETIME NOT NULL,
	`CreatedBy` VARCHAR(255) NOT NULL,
	`ModifiedOn` DATETIME NOT NULL,
	`ModifiedBy` VARCHAR(255) NOT NULL,
	`Index` INT NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `MatrixClauseValues` (
	`Id` BIGINT NOT NULL,
	`IdMatrixRecord` BIGINT NOT NULL,
	`ClauseValue` VARCHAR(255) NULL,
	`IdAvailableValue` BIGINT NULL,
	`IdMatrixClauseColumn` BIGINT NOT NULL,
	`CreatedOn` DATETIME NOT NULL,
	`CreatedBy` VARCHAR(255) NOT NULL,
	`ModifiedOn` DATETIME NOT NULL,
	`ModifiedBy` VARCHAR(255) NOT NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `MatrixRecords` (
	`Id` BIGINT NOT NULL,
	`IdMatrix` BIGINT NOT NULL,
	`CreatedOn` DATETIME NOT NULL,
	`CreatedBy` VARCHAR(255) NOT NULL,
	`ModifiedOn` DATETIME NOT NULL,
	`ModifiedBy` VARCHAR(255) NOT NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `MatrixResultColumns` (
	`Id` BIGINT NOT NULL,
	`IdMatrix` BIGINT NOT NULL,
	`IdReagent` BIGINT NULL,
	`IdTest` BIGINT NOT NULL,
	`CreatedOn` DATETIME NOT NULL,
	`CreatedBy` VARCHAR(255) NOT NULL,
	`ModifiedOn` DATETIME NOT NULL,
	`ModifiedBy` VARCHAR(255) NOT NULL,
	`Index` INT NULL,
	`IdMatrixAutoFillFunction` BIGINT NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `MatrixResultValues` (
	`Id` BIGINT NOT NULL,
	`TestValue` VARCHAR(255) NULL,
	`IdAvailableValue` BIGINT NULL,
	`IdMatrixRecord` BIGINT NOT NULL,
	`IdMatrixResultColumn` BIGINT NOT NULL,
	`IsError` INT NOT NULL,
	`ErrorMessage` LONGTEXT NULL,
	`CreatedOn` DATETIME NOT NULL,
	`CreatedBy` VARCHAR(255) NOT NULL,
	`ModifiedOn` DATETIME NOT NULL,
	`ModifiedBy` VARCHAR(255) NOT NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `MatrixSources` (
	`Id` BIGINT NOT NULL,
	`DeviceResultName` VARCHAR(255) NULL,
	`IdResultFunctionParameter` BIGINT NULL,
	`IdTest` BIGINT NULL,
	`IdMatrix` BIGINT NULL,
	`CreatedOn` DATETIME NOT NULL,
	`CreatedBy` VARCHAR(255) NOT NULL,
	`ModifiedOn` DATETIME NOT NULL,
	`ModifiedBy` VARCHAR(255) NOT NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `MethodicBiomaterials` (
	`IdMethodic` BIGINT NOT NULL,
	`IdBiomaterial` BIGINT NOT NULL,
	PRIMARY KEY (`IdMethodic`, `IdBiomaterial`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `MethodicCompatibilities` (
	`Id` BIGINT NOT NULL AUTO_INCREMENT,
	`Name` VARCHAR(255) NULL,
	`IdAnalisysTemplate` BIGINT NOT NULL,
	`CreatedOn` DATETIME NOT NULL,
	`ModifiedOn` DATETIME NOT NULL,
	`CreatedBy` VARCHAR(255) NOT NULL,
	`ModifiedBy` VARCHAR(255) NOT NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `MethodicGroups` (
	`Id` BIGINT NOT NULL AUTO_INCREMENT,
	`Name` VARCHAR(255) NOT NULL,
	`CreatedOn` DATETIME NOT NULL,
	`ModifiedOn` DATETIME NOT NULL,
	`CreatedBy` VARCHAR(255) NOT NULL,
	`ModifiedBy` VARCHAR(255) NOT NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `Methodics` (
	`Id` BIGINT NOT NULL AUTO_INCREMENT,
	`Name` VARCHAR(255) NOT NULL,
	`ShortName` VARCHAR(255) NOT NULL,
	`Description` LONGTEXT NULL,
	`Code` VARCHAR(255) NULL,
	`IdGroup` BIGINT NOT NULL,
	`IdCompatibility` BIGINT NOT NULL,
	`IdDeviceModel` BIGINT NOT NULL,
	`IdLastUsedSerie` BIGINT NULL,
	`IdFilterFunction` BIGINT NULL,
	`IdResultCalculationFunction` BIGINT NULL,
	`PublicationDate` DATETIME NULL,
	`Status` INT NOT NULL,
	`Version` BIGINT NOT NULL,
	`IsAllowReuseCalibration` INT NOT NULL,
	`CreatedOn` DATETIME NOT NULL,
	`ModifiedOn` DATETIME NOT NULL,
	`CreatedBy` VARCHAR(255) NOT NULL,
	`ModifiedBy` VARCHAR(255) NOT NULL,
	`PrintTemplateFilePath` VARCHAR(255) NULL,
	`OldStatus` INT NOT NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `Patients` (
	`Id` BIGINT NOT NULL AUTO_INCREMENT,
	`Info` VARCHAR(1024) NULL,
	`AdditionalInfo` VARCHAR(1024) NULL,
	`ExternalId` VARCHAR(1024) NULL,
	`Sex` INT NOT NULL,
	`Birthday` DATETIME NULL,
	`CreatedOn` DATETIME NOT NULL,
	`ModifiedOn` DATETIME NOT NULL,
	`CreatedBy` VARCHAR(255) NOT NULL,
	`ModifiedBy` VARCHAR(255) NOT NULL,
	`LisId` VARCHAR(255) NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `ReactionMixes` (
	`Id` BIGINT NOT NULL,
	`Name` VARCHAR(255) NOT NULL,
	`Designation` VARCHAR(50) NOT NULL,
	`IdMethodic` BIGINT NOT NULL,
	`CreatedOn` DATETIME NOT NULL,
	`ModifiedOn` DATETIME NOT NULL,
	`CreatedBy` VARCHAR(255) NOT NULL,
	`ModifiedBy` VARCHAR(255) NOT NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `ReagentRepeats` (
	`Id` BIGINT NOT NULL AUTO_INCREMENT,
	`IdReagent` BIGINT NOT NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `ReagentSeries` (
	`Id` BIGINT NOT NULL AUTO_INCREMENT,
	`IdMethodic` BIGINT NOT NULL,
	`Serie` VARCHAR(255) NOT NULL,
	`ExpirationOn` DATETIME NOT NULL,
	`Status` INT NOT NULL,
	`CreatedOn` DATETIME NOT NULL,
	`ModifiedOn` DATETIME NOT NULL,
	`CreatedBy` VARCHAR(255) NOT NULL,
	`ModifiedBy` VARCHAR(255) NOT NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `Reagents` (
	`Id` BIGINT NOT NULL,
	`Name` VARCHAR(255) NOT NULL,
	`Type` INT NOT NULL,
	`IdMethodic` BIGINT NOT NULL,
	`Designation` VARCHAR(255) NOT NULL,
	`RequireConstraint` INT NOT NULL,
	`CreatedOn` DATETIME NOT NULL,
	`ModifiedOn` DATETIME NOT NULL,
	`CreatedBy` VARCHAR(255) NOT NULL,
	`ModifiedBy` VARCHAR(255) NOT NULL,
	`ReagentsOrder` INT NOT NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `Resources` (
	`Id` BIGINT NOT NULL AUTO_INCREMENT,
	`Name` LONGTEXT NULL,
	`CreatedOn` DATETIME NOT NULL,
	`CreatedBy` VARCHAR(255) NOT NULL,
	`ModifiedOn` DATETIME NOT NULL,
	`ModifiedBy` VARCHAR(255) NOT NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `ResultCalculationFunctions` (
	`Id` BIGINT NOT NULL AUTO_INCREMENT,
	`FileName` LONGTEXT NULL,
	`CreatedOn` DATETIME NOT NULL,
	`ModifiedOn` DATETIME NOT NULL,
	`CreatedBy` VARCHAR(255) NOT NULL,
	`ModifiedBy` VARCHAR(255) NOT NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `ResultFunctionParameterValues` (
	`Id` BIGINT NOT NULL AUTO_INCREMENT,
	`IdDeviceTaskMethodic` BIGINT NOT NULL,
	`ChannelName` VARCHAR(255) NULL,
	`IdReactionMix` BIGINT NULL,
	`IdSample` BIGINT NULL,
	`Value` LONGTEXT NOT NULL,
	`CreatedOn` DATETIME NOT NULL,
	`ModifiedOn` DATETIME NOT NULL,
	`CreatedBy` VARCHAR(255) NOT NULL,
	`ModifiedBy` VARCHAR(255) NOT NULL,
	`PositionNum` INT NULL,
	`ResultFunctionParameterName` VARCHAR(255) NOT NULL,
	`IdReagentRepeat` BIGINT NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `ResultFunctionParameters` (
	`Id` BIGINT NOT NULL,
	`Designation` VARCHAR(50) NOT NULL,
	`Type` INT NOT NULL,
	`IdResultCalculationFunction` BIGINT NOT NULL,
	`IsForEachPoint` INT NOT NULL,
	`IsForEachChannel` INT NOT NULL,
	`IsForEachSample` INT NOT NULL,
	`CreatedOn` DATETIME NOT NULL,
	`ModifiedOn` DATETIME NOT NULL,
	`CreatedBy` VARCHAR(255) NOT NULL,
	`ModifiedBy` VARCHAR(255) NOT NULL,
	`Name` VARCHAR(255) NULL,
	`IsShowWithResults` INT NOT NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `ResultInterpretationMatrices` (
	`Id` BIGINT NOT NULL,
	`IdMethodic` BIGINT NOT NULL,
	`Name` VARCHAR(50) NULL,
	`CreatedOn` DATETIME NOT NULL,
	`ModifiedOn` DATETIME NOT NULL,
	`CreatedBy` VARCHAR(255) NOT NULL,
	`ModifiedBy` VARCHAR(255) NOT NULL,
	`IsForReagents` INT NOT NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `RunResultSets` (
	`Id` BIGINT NOT NULL AUTO_INCREMENT,
	`IdResult` BIGINT NOT NULL,
	`ResultValue` LONGTEXT NOT NULL,
	`IsError` INT NOT NULL,
	`ErrorMessage` LONGTEXT NULL,
	`CreatedOn` DATETIME NOT NULL,
	`ModifiedOn` DATETIME NOT NULL,
	`CreatedBy` VARCHAR(255) NOT NULL,
	`ModifiedBy` VARCHAR(255) NOT NULL,
	`IdTest` BIGINT NOT NULL,
	`IdEnum` BIGINT NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `RunResults` (
	`Id` BIGINT NOT NULL AUTO_INCREMENT,
	`IdTaskMethodic` BIGINT NOT NULL,
	`IdTask` BIGINT NOT NULL,
	`CreatedOn` DATETIME NOT NULL,
	`ModifiedOn` DATETIME NOT NULL,
	`CreatedBy` VARCHAR(255) NOT NULL,
	`ModifiedBy` VARCHAR(255) NOT NULL,
	`IdReagentRepeat` BIGINT NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `SampleOrders` (
	`Id` BIGINT NOT NULL AUTO_INCREMENT,
	`IdSample` BIGINT NOT NULL,
	`IdMethodic` BIGINT NOT NULL,
	`IdTaskMethodic` BIGINT NULL,
	`Status` INT NOT NULL,
	`Reason` INT NULL,
	`Comments` VARCHAR(1000) NULL,
	`CreatedOn` DATETIME NOT NULL,
	`ModifiedOn` DATETIME NOT NULL,
	`CreatedBy` VARCHAR(255) NOT NULL,
	`ModifiedBy` VARCHAR(255) NOT NULL,
	`LisUserField` VARCHAR(255) NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `SampleResultSets` (
	`Id` BIGINT NOT NULL AUTO_INCREMENT,
	`IdResult` BIGINT NOT NULL,
	`ResultValue` LONGTEXT NOT NULL,
	`IsError` INT NOT NULL,
	`ErrorMessage` LONGTEXT NULL,
	`CreatedOn` DATETIME NOT NULL,
	`ModifiedOn` DATETIME NOT NULL,
	`CreatedBy` VARCHAR(255) NOT NULL,
	`ModifiedBy` VARCHAR(255) NOT NULL,
	`IdTest` BIGINT NOT NULL,
	`IdEnum` BIGINT NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `SampleResults` (
	`Id` BIGINT NOT NULL AUTO_INCREMENT,
	`IdOrder` BIGINT NOT NULL,
	`IdTaskMethodic` BIGINT NOT NULL,
	`IdTask` BIGINT NOT NULL,
	`ResultStatus` INT NOT NULL,
	`CreatedOn` DATETIME NOT NULL,
	`ModifiedOn` DATETIME NOT NULL,
	`CreatedBy` VARCHAR(255) NOT NULL,
	`ModifiedBy` VARCHAR(255) NOT NULL,
	`PrintsCount` INT NOT NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `Samples` (
	`Id` BIGINT NOT NULL AUTO_INCREMENT,
	`Prefix` VARCHAR(1024) NULL,
	`Number` VARCHAR(1024) NOT NULL,
	`Suffix` VARCHAR(1024) NULL,
	`IdBiomaterial` BIGINT NOT NULL,
	`IdPatient` BIGINT NULL,
	`SenderInfo` VARCHAR(1024) NULL,
	`SenderOrganization` VARCHAR(1025) NOT NULL,
	`SamplingDate` DATETIME NOT NULL,
	`CreatedOn` DATETIME NOT NULL,
	`ModifiedOn` DATETIME NOT NULL,
	`CreatedBy` VARCHAR(255) NOT NULL,
	`ModifiedBy` VARCHAR(255) NOT NULL,
	`AdditionalInfo` LONGTEXT NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `SerieValues` (
	`Id` BIGINT NOT NULL AUTO_INCREMENT,
	`IdSerie` BIGINT NOT NULL,
	`IdConfParam` BIGINT NOT NULL,
	`Value` VARCHAR(255) NOT NULL,
	`CreatedOn` DATETIME NOT NULL,
	`CreatedBy` VARCHAR(255) NOT NULL,
	`ModifiedOn` DATETIME NOT NULL,
	`ModifiedBy` VARCHAR(255) NOT NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `TestAvailableValues` (
	`Id` BIGINT NOT NULL AUTO_INCREMENT,
	`IdTest` BIGINT NOT NULL,
	`IdEnumerableValue` BIGINT NOT NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `Tests` (
	`Id` BIGINT NOT NULL,
	`Name` VARCHAR(255) NOT NULL,
	`Designation` VARCHAR(255) NOT NULL,
	`Type` INT NOT NULL,
	`IdMethodic` BIGINT NOT NULL,
	`IdResultCalculationFunction` BIGINT NULL,
	`Unit` VARCHAR(255) NULL,
	`CreatedOn` DATETIME NOT NULL,
	`CreatedBy` VARCHAR(255) NOT NULL,
	`ModifiedOn` DATETIME NOT NULL,
	`ModifiedBy` VARCHAR(255) NOT NULL,
	`Code` VARCHAR(255) NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `UserActions` (
	`Id` BIGINT NOT NULL AUTO_INCREMENT,
	`Action` INT NOT NULL,
	`ActionDescription` LONGTEXT NOT NULL,
	`EntitiesInfo` LONGTEXT NOT NULL,
	`CreatedOn` DATETIME NOT NULL,
	`CreatedBy` VARCHAR(255) NOT NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `Users` (
	`Id` BIGINT NOT NULL AUTO_INCREMENT,
	`Name` VARCHAR(255) NOT NULL,
	`Login` VARCHAR(255) NOT NULL,
	`Password` VARCHAR(255) NOT NULL,
	`Rights` INT NOT NULL,
	`CreatedOn` DATETIME NOT NULL,
	`ModifiedOn` DATETIME NOT NULL,
	`CreatedBy` VARCHAR(255) NOT NULL,
	`ModifiedBy` VARCHAR(255) NOT NULL,
	`LisId` VARCHAR(255) NULL,
	PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Views. Lookup joins follow the key: a NOT NULL key gives an inner join, a nullable key
-- (Samples.IdPatient, DeviceTaskMethodics.IdSerie, DeviceTasks.IdDevice, positions' sample or
-- reagent) a left join, so no row is lost for a missing optional link. The join that names a view
-- (..._ByTask, ...WithResult) is an inner join.

-- Samples with biomaterial name and the patient's details, if any.
CREATE VIEW `Sample_Patient` AS
SELECT
	s.`Id`, s.`Prefix`, s.`Number`, s.`Suffix`, s.`IdBiomaterial`, b.`Name` AS `BiomaterialName`,
	s.`SenderInfo`, s.`SenderOrganization`, s.`SamplingDate`,
	s.`CreatedOn`, s.`ModifiedOn`, s.`CreatedBy`, s.`ModifiedBy`,
	s.`IdPatient`, p.`Info` AS `PatientInfo`, p.`AdditionalInfo` AS `PatientInfoEx`, p.`ExternalId` AS `PatientExtId`
FROM `Samples` s
	INNER JOIN `Biomaterials` b ON b.`Id` = s.`IdBiomaterial`
	LEFT JOIN `Patients` p ON p.`Id` = s.`IdPatient`;

-- Sample orders placed in a run, with the run (IdTask) of their task methodic.
CREATE VIEW `SampleOrder_ByTask` AS
SELECT
	o.`Id`, o.`IdSample`, o.`IdMethodic`, o.`Status`, o.`Reason`, o.`Comments`,
	o.`CreatedOn`, o.`ModifiedOn`, o.`CreatedBy`, o.`ModifiedBy`, o.`LisUserField`,
	dtm.`IdTask`, o.`IdTaskMethodic`
FROM `SampleOrders` o
	INNER JOIN `DeviceTaskMethodics` dtm ON dtm.`Id` = o.`IdTaskMethodic`;

-- Sample results of a run, with the sample's number parts and the methodic of the order.
CREATE VIEW `SampleResult_ByTask` AS
SELECT
	r.`Id`, r.`IdOrder`, r.`IdTask`, r.`IdTaskMethodic`, r.`ResultStatus`,
	r.`CreatedOn`, r.`ModifiedOn`, r.`CreatedBy`, r.`ModifiedBy`,
	s.`Prefix`, s.`Number`, s.`Suffix`,
	m.`Name` AS `MethodicName`, o.`IdMethodic`, o.`IdSample`
FROM `SampleResults` r
	INNER JOIN `SampleOrders` o ON o.`Id` = r.`IdOrder`
	INNER JOIN `Samples` s ON s.`Id` = o.`IdSample`
	INNER JOIN `Methodics` m ON m.`Id` = o.`IdMethodic`;

-- Runs with one row per result of status 1 (as PatientsWithResultsProvider and
-- SampleTaskProvider select), with the result's creation, printing and author.
CREATE VIEW `DeviceTasksWithResult` AS
SELECT
	t.`Id`, t.`IdDevice`, t.`Comment`, t.`RotorIndex`, t.`Status`, t.`IdCompatibility`, t.`LaunchDate`,
	t.`CreatedOn`, t.`ModifiedOn`, t.`CreatedBy`, t.`ModifiedBy`, t.`IsArchived`,
	r.`CreatedOn` AS `ResultCreatedOn`, r.`PrintsCount`, r.`CreatedBy` AS `ResultCreatedBy`
FROM `DeviceTasks` t
	INNER JOIN `SampleResults` r ON r.`IdTask` = t.`Id`
WHERE r.`ResultStatus` = 1;

-- Patients with one row per result of status 1 of their samples (the joins of
-- PatientsWithResultsProvider).
CREATE VIEW `PatientsWithResult` AS
SELECT
	p.`Id`, p.`Info`, p.`AdditionalInfo`, p.`ExternalId`, p.`Sex`, p.`Birthday`,
	p.`CreatedOn`, p.`ModifiedOn`, p.`CreatedBy`, p.`ModifiedBy`,
	r.`CreatedOn` AS `ResultCreatedOn`, r.`PrintsCount`, r.`CreatedBy` AS `ResultCreatedBy`
FROM `Patients` p
	INNER JOIN `Samples` s ON s.`IdPatient` = p.`Id`
	INNER JOIN `SampleOrders` o ON o.`IdSample` = s.`Id`
	INNER JOIN `SampleResults` r ON r.`IdOrder` = o.`Id`
WHERE r.`ResultStatus` = 1;

-- One row per sample and ordered methodic: sample, biomaterial, patient and methodic details.
CREATE VIEW `ReportBySamples` AS
SELECT
	s.`Id` AS `sid`, s.`Prefix`, s.`Number`, s.`Suffix`, s.`IdPatient` AS `IdPatient A`,
	s.`SenderInfo`, s.`SenderOrganization`, s.`SamplingDate`, s.`CreatedOn`,
	s.`IdBiomaterial`, b.`Name` AS `BiomaterialName`,
	p.`Info` AS `PatientInfo`, p.`AdditionalInfo` AS `PatientInfoEx`, p.`ExternalId` AS `PatientExtId`,
	p.`Birthday` AS `PatientBirthday`, p.`Sex` AS `PatientSex`,
	m.`Name` AS `methodicName`, m.`ShortName`, m.`Status`, m.`Code`, m.`Description`, m.`Id` AS `mid`
FROM `Samples` s
	INNER JOIN `Biomaterials` b ON b.`Id` = s.`IdBiomaterial`
	LEFT JOIN `Patients` p ON p.`Id` = s.`IdPatient`
	INNER JOIN `SampleOrders` o ON o.`IdSample` = s.`Id`
	INNER JOIN `Methodics` m ON m.`Id` = o.`IdMethodic`;

-- One row per result value: sample, biomaterial, patient, methodic with its group and
-- compatibility, the reagent serie of the run, the result and the value with its test's name.
CREATE VIEW `ResultList` AS
SELECT
	s.`Id` AS `SampleId`, s.`Prefix` AS `SamplePrefix`, s.`Number` AS `SampleNumber`, s.`Suffix` AS `SampleSuffix`,
	s.`AdditionalInfo` AS `SampleAdditionalInfo`, s.`SenderInfo` AS `SampleSenderInfo`,
	s.`SenderOrganization` AS `SampleSenderOrganization`, s.`SamplingDate` AS `SampleSamplingDate`,
	s.`CreatedOn` AS `SampleRegisterDate`,
	b.`Id` AS `BiomaterialId`, b.`Name` AS `BiomaterialName`,
	p.`Id` AS `PatientId`, p.`Info` AS `PatientInfo`, p.`AdditionalInfo` AS `PatientAdditionalInfo`,
	p.`ExternalId` AS `PatientExternalId`, p.`Sex` AS `PatientSex`, p.`Birthday` AS `PatientBirthday`,
	m.`Id` AS `MethodicId`, m.`Name` AS `MethodicName`, m.`ShortName` AS `MethodicShortName`,
	m.`Description` AS `MethodicDescription`, m.`Code` AS `MethodicCode`,
	g.`Id` AS `MethodicGroupId`, g.`Name` AS `MethodicGroupName`,
	c.`Id` AS `MethodicCompatibilitieId`, c.`Name` AS `MethodicCompatibilitieName`,
	rs.`Serie` AS `ReagentSerie`,
	r.`Id` AS `SampleResultId`, v.`ResultValue` AS `SampleResultSetResultValue`, tst.`Name` AS `SampleResultSetResultName`
FROM `SampleResultSets` v
	INNER JOIN `SampleResults` r ON r.`Id` = v.`IdResult`
	INNER JOIN `SampleOrders` o ON o.`Id` = r.`IdOrder`
	INNER JOIN `Samples` s ON s.`Id` = o.`IdSample`
	INNER JOIN `Biomaterials` b ON b.`Id` = s.`IdBiomaterial`
	LEFT JOIN `Patients` p ON p.`Id` = s.`IdPatient`
	INNER JOIN `Methodics` m ON m.`Id` = o.`IdMethodic`
	INNER JOIN `MethodicGroups` g ON g.`Id` = m.`IdGroup`
	INNER JOIN `MethodicCompatibilities` c ON c.`Id` = m.`IdCompatibility`
	INNER JOIN `DeviceTaskMethodics` dtm ON dtm.`Id` = r.`IdTaskMethodic`
	LEFT JOIN `ReagentSeries` rs ON rs.`Id` = dtm.`IdSerie`
	INNER JOIN `Tests` tst ON tst.`Id` = v.`IdTest`;

-- One row per rotor position (and per result of the sample on it): device and model, methodic
-- and group, reagent serie, task methodic, what stands on the position (reagent or sample),
-- the result status, whether the order is a repeat, the number of reaction mixes of the methodic
-- and the reagent.
CREATE VIEW `statisticsbypositions` AS
SELECT
	d.`Id` AS `DeviceId`, d.`Name` AS `DeviceName`,
	dm.`Id` AS `ModelId`, dm.`Name` AS `ModelName`,
	m.`Id` AS `MethodicId`, m.`Name` AS `MethodicName`, g.`Name` AS `MethodicGroupName`, m.`ShortName` AS `MethodicshortName`,
	rs.`Id` AS `SerieId`, rs.`Serie` AS `serie`,
	dtm.`Id` AS `dtmid`,
	COALESCE(rg.`Name`, s.`Number`) AS `PointName`,
	CAST(pos.`IdReagentRepeat` IS NOT NULL AS SIGNED) AS `IsReagent`,
	r.`ResultStatus`,
	CAST(CASE WHEN o.`Id` IS NULL THEN NULL ELSE o.`Reason` IS NOT NULL END AS SIGNED) AS `IsRepeat`,
	pos.`PositionNum` AS `positionnum`, pos.`CreatedOn`, pos.`CreatedBy`,
	(SELECT COUNT(*) FROM `ReactionMixes` mx WHERE mx.`IdMethodic` = m.`Id`) AS `mixcount`,
	rr.`IdReagent` AS `reagentid`
FROM `DeviceTaskMethodicPositions` pos
	INNER JOIN `DeviceTaskMethodics` dtm ON dtm.`Id` = pos.`IdTaskMethodic`
	INNER JOIN `DeviceTasks` t ON t.`Id` = dtm.`IdTask`
	LEFT JOIN `Devices` d ON d.`Id` = t.`IdDevice`
	INNER JOIN `DeviceModels` dm ON dm.`Id` = t.`IdDeviceModel`
	INNER JOIN `Methodics` m ON m.`Id` = dtm.`IdMethodic`
	INNER JOIN `MethodicGroups` g ON g.`Id` = m.`IdGroup`
	LEFT JOIN `ReagentSeries` rs ON rs.`Id` = dtm.`IdSerie`
	LEFT JOIN `ReagentRepeats` rr ON rr.`Id` = pos.`IdReagentRepeat`
	LEFT JOIN `Reagents` rg ON rg.`Id` = rr.`IdReagent`
	LEFT JOIN `Samples` s ON s.`Id` = pos.`IdSample`
	LEFT JOIN `SampleOrders` o ON o.`IdSample` = pos.`IdSample` AND o.`IdTaskMethodic` = dtm.`Id`
	LEFT JOIN `SampleResults` r ON r.`IdOrder` = o.`Id` AND r.`IdTaskMethodic` = dtm.`Id`;
