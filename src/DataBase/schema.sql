-- The blog's tables, as the sqlService DAL classes use them (SQL Server, T-SQL).
create table userType(
    Id int identity(1,1) primary key,
    TypeName varchar(50)
);
create table articleCategory(
    Id int identity(1,1) primary key,
    categoryTitle varchar(200),
    categoryName varchar(50),
    categoryEname varchar(50),
    BZ varchar(500),
    categoryKeyowrds varchar(500),
    categoryDesption varchar(1000)
);
create table flink(
    Id int identity(1,1) primary key,
    linkTitle varchar(100),
    linkUrl varchar(500)
);
create table comments(
    Id int identity(1,1) primary key,
    commentType int,
    commentAId int,
    commentIP varchar(50),
    commentFrom varchar(100),
    commentText text,
    commentTime varchar(50),
    commentShow int
);
create table follow(
    Id int identity(1,1) primary key,
    userId int,
    myFollow varchar(8000),
    followMe varchar(8000)
);
create table infoPage(
    Id int identity(1,1) primary key,
    PageName varchar(100),
    PageUrl varchar(500),
    PageContent text
);
create table siteInfo(
    Id int identity(1,1) primary key,
    siteName varchar(100),
    siteTitle varchar(200),
    siteUrl varchar(500),
    siteKeywords varchar(500),
    siteDesption varchar(1000),
    siteCopyRight text
);
create table siteNav(
    Id int identity(1,1) primary key,
    navText varchar(100),
    navUrl varchar(500),
    navSequence int
);
create table userInfo(
    Id int identity(1,1) primary key,
    userName varchar(50),
    userMail varchar(100),
    userQQ varchar(20),
    userTX varchar(500),
    userBrithday varchar(50),
    userSex int,
    userQM varchar(500),
    userOpenId varchar(100),
    userPassword varchar(100),
    userType int
);
create table article(
    Id int identity(1,1) primary key,
    articleTitle varchar(200),
    articleCategoryId int,
    articleThumbnails varchar(500),
    articleAuthorId int,
    createTime varchar(50),
    articleFrom varchar(200),
    articleSummary varchar(500),
    articleText text,
    isShow int,
    isTop int,
    states int,
    Hits int
);
