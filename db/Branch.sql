-- Schema of the Branch database in SQL Server's dialect: the tables and columns that eCommLib's
-- mapped classes and raw SQL use.

CREATE TABLE [dbo].[CodeLinksGT] (
    [InventoryGroup] NVarChar(100),
    [InventoryType] NVarChar(100),
    [ID] Int NOT NULL IDENTITY(1,1),
    PRIMARY KEY ([ID])
);

CREATE TABLE [dbo].[CodeLinksTB] (
    [InventoryType] NVarChar(100),
    [InventoryBrand] NVarChar(100),
    [ID] Int NOT NULL IDENTITY(1,1),
    PRIMARY KEY ([ID])
);

CREATE TABLE [dbo].[Codes] (
    [ID] Int NOT NULL IDENTITY(1,1),
    [CodeType] NVarChar(50) NOT NULL,
    [Code] NVarChar(100) NOT NULL,
    [CodeText] NVarChar(100),
    [Active] Bit NOT NULL,
    [CodeNo1] NVarChar(50),
    [CodeNo2] NVarChar(50),
    [CodeNo3] NVarChar(50),
    [ModDate] NVarChar(50),
    [CoreListTarget] Int NOT NULL,
    [WebLinkID] NVarChar(50),
    [LinkGroup] NVarChar(100),
    PRIMARY KEY ([ID])
);

CREATE TABLE [dbo].[Inventory] (
    [PartNumber] NVarChar(30),
    [Description] NVarChar(100),
    [Barcode] NVarChar(30),
    [OnHandQty] Float,
    [UnitPrice] Float,
    [LastReceivedCost] Float,
    [InventoryGroup] NVarChar(30),
    [InventoryType] NVarChar(50),
    [InventoryCategory] NVarChar(50),
    [MasterAction] Bit NOT NULL,
    [LastActionDate] DateTime NOT NULL
);
