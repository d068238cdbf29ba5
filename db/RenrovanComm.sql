-- Schema of the RenrovanComm database in SQL Server's dialect: the tables and columns that eCommLib's
-- mapped classes and raw SQL use.

CREATE TABLE [dbo].[eCommUsers] (
    [Id] Int NOT NULL IDENTITY(1,1),
    [UserName] NVarChar(50) NOT NULL,
    [Password] NVarChar(100) NOT NULL,
    [eMail] NVarChar(255),
    [Name] NVarChar(100),
    [Surname] NVarChar(100),
    PRIMARY KEY ([Id])
);

CREATE TABLE [dbo].[BranchInfo] (
    [BranchID] Int NOT NULL IDENTITY(1,1),
    [BranchName] NVarChar(MAX) NOT NULL,
    [Address] NVarChar(MAX) NOT NULL,
    [GoogleMapsLink] NVarChar(MAX) NOT NULL,
    [ContactPerson] NVarChar(50) NOT NULL,
    [ContactNumber] NVarChar(50) NOT NULL,
    [EMail] NVarChar(100) NOT NULL,
    [WhatsAppLinks] NVarChar(MAX) NOT NULL,
    [Province] NVarChar(50) NOT NULL,
    [latitude] Float NOT NULL,
    [longitude] Float NOT NULL,
    [GroupManBranchID] Int NOT NULL,
    [eCommContactPerson] NVarChar(50) NOT NULL,
    [eCommEmail] NVarChar(MAX) NOT NULL,
    [eCommCell] NVarChar(50) NOT NULL,
    [eCommDebtor] NVarChar(50) NOT NULL,
    [IsActive] Bit NOT NULL,
    [StreetAddress] NVarChar(100),
    [LocalArea] NVarChar(50),
    [City] NVarChar(50),
    [Code] NVarChar(4),
    PRIMARY KEY ([BranchID])
);

CREATE TABLE [dbo].[SiteUrls] (
    [id] Int NOT NULL IDENTITY(1,1),
    [Name] NVarChar(MAX) NOT NULL,
    [DORTALIXGroupConnString] NVarChar(MAX) NOT NULL,
    [FeroxeCommConnString] NVarChar(MAX) NOT NULL,
    [ApiKey] NVarChar(50) NOT NULL,
    [ProductURL] NVarChar(MAX) NOT NULL,
    [OrderURL] NVarChar(MAX) NOT NULL,
    [BaseUrl] NVarChar(MAX) NOT NULL,
    [BaseUploadUrl] NVarChar(MAX) NOT NULL,
    [CustomerKey] NVarChar(MAX) NOT NULL,
    [CustomerSecret] NVarChar(MAX) NOT NULL,
    [JTWBaseURL] NVarChar(MAX) NOT NULL,
    [JTWTokenURL] NVarChar(MAX) NOT NULL,
    [JTWTokenValidateURL] NVarChar(MAX) NOT NULL,
    [JTWTokenRefreshURL] NVarChar(MAX) NOT NULL,
    [JTWUploadURL] NVarChar(MAX) NOT NULL,
    [JTWUser] NVarChar(MAX) NOT NULL,
    [JTWPassword] NVarChar(MAX) NOT NULL,
    [BranchURL] NVarChar(MAX) NOT NULL,
    [AIJTWBaseURL] NVarChar(MAX) NOT NULL,
    [AIJTWProductURL] NVarChar(MAX) NOT NULL,
    [AIJTWImageURL] NVarChar(MAX) NOT NULL,
    [AIJTWTokenURL] NVarChar(MAX) NOT NULL,
    [AIJTWUser] NVarChar(MAX) NOT NULL,
    [AIJTWPassword] NVarChar(MAX) NOT NULL,
    [IsActive] Bit NOT NULL,
    [DescrUppercase] Bit NOT NULL,
    [JWTAuthPlugin] VarChar(MAX) NOT NULL,
    [IncludeBrands] Bit NOT NULL,
    [eCommPriceDisc] Float NOT NULL,
    PRIMARY KEY ([id])
);

CREATE TABLE [dbo].[FromOctoeComm] (
    [Id] Int NOT NULL IDENTITY(1,1),
    [ItemCode] NVarChar(50) NOT NULL,
    [Description] NVarChar(MAX),
    [InvGroup] NVarChar(MAX),
    [InvType] NVarChar(MAX),
    [InvBrand] NVarChar(MAX),
    [Picture] Image,
    [Picture2] Image,
    [image_type] NVarChar(50),
    [file_extension] NVarChar(10),
    PRIMARY KEY ([Id])
);

CREATE TABLE [dbo].[Categories] (
    [Id] Int NOT NULL IDENTITY(1,1),
    [CatID] Int NOT NULL,
    [CatName] NVarChar(255) NOT NULL,
    [Description] NVarChar(MAX),
    [Display] NVarChar(50),
    [ParentID] Int NOT NULL,
    [Published] Bit NOT NULL,
    [Deleted] Bit NOT NULL,
    PRIMARY KEY ([Id])
);

CREATE TABLE [dbo].[Tags] (
    [id] Int NOT NULL IDENTITY(1,1),
    [TagID] Int NOT NULL,
    [TagName] NVarChar(255) NOT NULL,
    [Slug] NVarChar(MAX),
    [Description] NVarChar(MAX),
    [Published] Bit NOT NULL,
    [Deleted] Bit NOT NULL,
    PRIMARY KEY ([id])
);

CREATE TABLE [dbo].[Brands] (
    [id] Int NOT NULL IDENTITY(1,1),
    [BrandID] Int NOT NULL,
    [BrandName] NVarChar(50) NOT NULL,
    [Slug] NVarChar(MAX) NOT NULL,
    [Description] NVarChar(MAX) NOT NULL,
    [Published] Bit NOT NULL,
    [Deleted] Bit NOT NULL,
    PRIMARY KEY ([id])
);

CREATE TABLE [dbo].[GTB] (
    [id] Int NOT NULL IDENTITY(1,1),
    [GTBType] NVarChar(3) NOT NULL,
    [GTB] NVarChar(MAX) NOT NULL,
    PRIMARY KEY ([id])
);

CREATE TABLE [dbo].[SysConfig] (
    [Id] Int NOT NULL IDENTITY(1,1),
    [LastWCQtyUpdate] DateTime NOT NULL,
    PRIMARY KEY ([Id])
);

CREATE TABLE [dbo].[Calibres] (
    [Id] Int NOT NULL IDENTITY(1,1),
    [Calibre] NVarChar(100) NOT NULL,
    [AttributeID] Int NOT NULL,
    [TermID] Int NOT NULL,
    PRIMARY KEY ([Id])
);

CREATE TABLE [dbo].[Attributes] (
    [AttributeID] Int NOT NULL,
    [name] NVarChar(255),
    [slug] NVarChar(255),
    [type] NVarChar(50),
    [order_by] NVarChar(50),
    [has_archives] Bit NOT NULL,
    PRIMARY KEY ([AttributeID])
);

CREATE TABLE [dbo].[AttributeTerms] (
    [AttributeID] Int NOT NULL,
    [TermID] Int NOT NULL,
    [name] NVarChar(255),
    [slug] NVarChar(255),
    [description] NVarChar(MAX),
    [menu_order] NVarChar(20),
    [count] Int NOT NULL,
    PRIMARY KEY ([AttributeID], [TermID])
);

CREATE TABLE [dbo].[ShippingClasses] (
    [SCId] Int NOT NULL,
    [name] NVarChar(255),
    [slug] NVarChar(255),
    [description] NVarChar(MAX),
    [restricted] Bit NOT NULL,
    PRIMARY KEY ([SCId])
);

CREATE TABLE [dbo].[PostalCodes] (
    [Id] Int NOT NULL IDENTITY(1,1),
    [Town] NVarChar(100) NOT NULL,
    [Code] NVarChar(10) NOT NULL,
    [latitude] Float NOT NULL,
    [longitude] Float NOT NULL,
    PRIMARY KEY ([Id])
);
