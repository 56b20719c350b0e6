-- 测试用的用户数据库
CREATE DATABASE Shop
GO
USE Shop
GO
CREATE TABLE Customer (
    CustomerID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Name varchar(50) NOT NULL,
    Age int NULL,
    Joined datetime NOT NULL DEFAULT (getdate()),
    Balance decimal(10,2) NULL,
    Active bit NOT NULL DEFAULT (1)
)
GO
CREATE TABLE Orders (
    OrderID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    CustomerID int NOT NULL REFERENCES Customer(CustomerID),
    Note nvarchar(100) NULL
)
GO
INSERT INTO Customer (Name, Age, Balance) VALUES ('张三', 30, 12.50)
INSERT INTO Customer (Name, Balance, Active) VALUES ('Li', 0, 0)
GO
CREATE PROCEDURE P_Customer_Insert
    @Name varchar(50),
    @Age int,
    @CustomerID int OUTPUT
AS
    INSERT INTO Customer (Name, Age) VALUES (@Name, @Age)
    SET @CustomerID = SCOPE_IDENTITY()
GO
