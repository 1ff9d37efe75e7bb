-- ClientTaobaoApi 的数据表 (MariaDB)
SET NAMES utf8mb4;

DROP TABLE IF EXISTS PuHuoLog, PuHuoSubLog, PuhuoErrLog, Goods, GoodsCategory, AppSessionKey;

-- 铺货记录：每次铺货一行；st "0" 进行中、"1" 完成、"-1" 失败、"-2" 部分失败
CREATE TABLE PuHuoLog (
  id INT AUTO_INCREMENT PRIMARY KEY,
  userid INT NULL,
  addTime DATETIME NULL,
  st VARCHAR(8) NULL,
  endTime DATETIME NULL,
  type VARCHAR(16) NULL,
  val TEXT NULL,
  puHuoContent VARCHAR(200) NULL,
  bak1 TEXT NULL,
  bak2 VARCHAR(200) NULL,
  bak3 VARCHAR(200) NULL,
  KEY ix_user_st (userid, st)
) DEFAULT CHARSET=utf8mb4;

-- 铺货商品记录：每次铺货的每个商品一行
CREATE TABLE PuHuoSubLog (
  id INT AUTO_INCREMENT PRIMARY KEY,
  puhuoId INT NULL,
  goodId VARCHAR(64) NULL,
  updateTime DATETIME NULL,
  goodTitle VARCHAR(200) NULL,
  st VARCHAR(8) NULL,
  types VARCHAR(16) NULL,
  bak1 TEXT NULL,
  bak2 VARCHAR(200) NULL,
  KEY ix_puhuo (puhuoId)
) DEFAULT CHARSET=utf8mb4;

-- 每次上传的回复
CREATE TABLE PuhuoErrLog (
  id INT AUTO_INCREMENT PRIMARY KEY,
  platform VARCHAR(32) NOT NULL,
  userid INT NOT NULL,
  goods_guid VARCHAR(64) NOT NULL,
  title VARCHAR(200) NULL,
  reply TEXT NULL,
  addTime DATETIME NOT NULL
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE GoodsCategory (
  cid VARCHAR(32) PRIMARY KEY,
  name VARCHAR(100) NOT NULL
) DEFAULT CHARSET=utf8mb4;

-- 后台商品：userid 为店主，cid 为商品类目
CREATE TABLE Goods (
  id INT AUTO_INCREMENT PRIMARY KEY,
  guid CHAR(36) NOT NULL UNIQUE,
  userid INT NOT NULL,
  cid VARCHAR(32) NOT NULL,
  supplier VARCHAR(50) NOT NULL,
  name VARCHAR(200) NOT NULL,
  price DECIMAL(10,2) NOT NULL,
  mktprice DECIMAL(10,2) NOT NULL,
  store INT NOT NULL,
  intro TEXT NOT NULL
) DEFAULT CHARSET=utf8mb4;

-- 店铺授权：type 为 taobao、pinduoduo 等
CREATE TABLE AppSessionKey (
  id INT AUTO_INCREMENT PRIMARY KEY,
  userid INT NOT NULL,
  type VARCHAR(16) NOT NULL,
  sessionKey VARCHAR(200) NOT NULL,
  refresh_token VARCHAR(200) NULL,
  nick VARCHAR(100) NULL,
  addTime DATETIME NOT NULL
) DEFAULT CHARSET=utf8mb4;
